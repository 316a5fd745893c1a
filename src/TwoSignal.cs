using UnityEngine;

/// <summary>
/// Two lamps that count the balls thrown in the frame.
/// </summary>
public class TwoSignal : MonoBehaviour
{
	public GameObject[] _lamps;

	/// <summary>
	/// Lights the lamps below count and turns the others off.
	/// </summary>
	public void SetSignal( int count )
	{
		for ( int i = 0; i < _lamps.Length; i++ )
		{
			_lamps[i].SetActive( i < count );
		}
	}
}
