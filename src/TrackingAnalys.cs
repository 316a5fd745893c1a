using UnityEngine;

public class TrackingAnalys : MonoBehaviour
{
	public GoogleAnalyticsV4 analytics;
	public string log;

	/// <summary>
	/// Ends the analytics session started in Start when this object goes away.
	/// </summary>
	void OnDestroy()
	{
		this.analytics.StopSession();
	}

	// Use this for initialization
	void Start()
	{
		this.analytics.StartSession();
		// Logs the screen name configured in the inspector.
		this.analytics.LogScreen( this.log );
	}

	// Update is called once per frame
	void Update()
	{

	}
}
