using UnityEngine;

public class CallAdBanner : MonoBehaviour
{
	/// <summary>
	/// Shows the banner while this object exists and hides it when it is destroyed.
	/// </summary>
	void Start()
	{
		AdMobAdd.StartBanner();
	}

	void OnDestroy()
	{
		AdMobAdd.EndBanner();
	}
	// Update is called once per frame
	void Update()
	{

	}
}
