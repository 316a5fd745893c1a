using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the UI of one score-sheet frame; BowlingSystem fills the per-ball texts, running total and
/// frame number images.
/// </summary>
public class BowlingFrame : MonoBehaviour
{
	public Text[] _textOneScore;
	public Text _textFrameScore;

	public Image _imgNumber;
	public Image _imgNumberR;
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
}
