/*
 * Shows the loaded ranking list one page at a time in a fixed set of row units. Awake loads the
 * data and fills page zero, the click handlers change the page and refill the rows, and Update
 * shows or hides the page buttons every frame.
 */
using UnityEngine;

public class HighScoreTable : MonoBehaviour {
    public RankUnit[] _rankUnit;
    private int _rankPage;
    public GameObject objPrev;
    public GameObject objNext;

    void Awake() {
        RankingInnerData.Load();
        setRankingData();
    }

    public void OnClickPrevData() {
        if ( _rankPage > 0 ) {
            _rankPage--;
            setRankingData();
        }
    }

    public void OnClickNextData() {
        // Moves on only if the next page starts inside the list: with 5 units and 12 entries, page
        // 2 starts at 10, but page 3 would start at 15.
        if ( (_rankPage + 1) * _rankUnit.Length < RankingInnerData.RankingList.Count ) {
            _rankPage++;
            setRankingData();
        }
    }

    private void setRankingData() {
        for ( int i = 0 ; i < _rankUnit.Length ; i++ ) {
            int RankingIndex = _rankPage*_rankUnit.Length + i;
            if ( RankingIndex < RankingInnerData.RankingList.Count ) {
                RankingInnerData.RankData rankdata = RankingInnerData.RankingList[RankingIndex];
                _rankUnit[i]._name.text = rankdata.name;
                _rankUnit[i]._score.text = rankdata.score.ToString();
                // Rank is the 1-based position in the whole list, not in the page.
                _rankUnit[i]._rank.text = (RankingIndex+1).ToString();
                _rankUnit[i].gameObject.SetActive(true);
            }else {
                _rankUnit[i].gameObject.SetActive(false);
            }
        }
    }
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        objPrev.SetActive(_rankPage > 0);
        // (Count - 1) / units is the last page index: 12 entries and 5 units give 2.
        objNext.SetActive(_rankPage < (RankingInnerData.RankingList.Count - 1)/_rankUnit.Length);
    }
}
