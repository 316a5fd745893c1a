using UnityEngine;
using CSTween;

/// <summary>
/// The bar that sweeps the lane between throws.
/// </summary>
public class LaneBar : MonoBehaviour
{
	/// <summary>
	/// Plays the sweep tween on this object from its start.
	/// </summary>
	public void Play()
	{
		GetComponent<CSTweenBase>().Play();
	}
}
