// Stands in for the share sheet plug-in: no share sheet here. It prints what the sheet would get
// and calls no address.
using System;

public static class SocialConnector
{
	public static void Share( string text, string url )
	{
		Console.WriteLine( "[share] " + text + url );
	}
}
