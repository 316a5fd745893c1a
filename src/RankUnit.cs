using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the ranking screen; HighScoreTable fills its texts.
/// </summary>
public class RankUnit : MonoBehaviour
{
	public Text _rank;
	public Text _name;
	public Text _score;
}
