using UnityEngine;
using CSTween;

/// <summary>
/// The strike or spare effect: shown while its scale tween plays.
/// </summary>
public class ScaleEffect : MonoBehaviour
{
	public void Play()
	{
		gameObject.SetActive( true );
		GetComponent<CSTweenScale>().Play();
	}

	void Update()
	{
		// The tween switches itself off when it has finished, and the effect hides with it.
		if ( !GetComponent<CSTweenScale>().enabled )
		{
			gameObject.SetActive( false );
		}
	}
}
