// Stands in for the Google Analytics plug-in: no analytics service here. Each call prints the line
// of what would be sent.
using System;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public static GoogleAnalyticsV4 instance;

	void Awake()
	{
		instance = this;
	}

	public void StartSession()
	{
		Console.WriteLine( "[analytics] session started" );
	}

	public void StopSession()
	{
		Console.WriteLine( "[analytics] session stopped" );
	}

	public void LogScreen( string title )
	{
		Console.WriteLine( "[analytics] screen " + title );
	}

	public void LogEvent( string eventCategory, string eventAction, string eventLabel, long value )
	{
		Console.WriteLine( "[analytics] event " + eventCategory + " " + eventAction + " " + eventLabel + " " + value );
	}
}
