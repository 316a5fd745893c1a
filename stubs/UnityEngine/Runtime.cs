// Stands in for the Unity engine's runtime services: preferences, screen, camera, sprites, audio.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// Kept in a file in the working directory, so what one run saves the next run reads.
	/// </summary>
	public static class PlayerPrefs
	{
		private const string FILE = "playerprefs.json";

		private static Dictionary<string, string> Read()
		{
			return File.Exists( FILE ) ? JsonSerializer.Deserialize<Dictionary<string, string>>( File.ReadAllText( FILE ) ) : new Dictionary<string, string>();
		}

		private static void Write( string key, string value )
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value;
			File.WriteAllText( FILE, JsonSerializer.Serialize( prefs ) );
		}

		public static string GetString( string key, string defaultValue )
		{
			string value;
			return Read().TryGetValue( key, out value ) ? value : defaultValue;
		}

		public static void SetString( string key, string value )
		{
			Write( key, value );
		}

		public static int GetInt( string key, int defaultValue )
		{
			return int.Parse( GetString( key, defaultValue.ToString() ) );
		}

		public static void SetInt( string key, int value )
		{
			Write( key, value.ToString() );
		}

		public static void DeleteAll()
		{
			File.Delete( FILE );
		}
	}

	public static class Screen
	{
		public static int height = 800;
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Screen and world units are the same here.
		/// </summary>
		public Vector3 ScreenToWorldPoint( Vector3 position )
		{
			return position;
		}
	}

	public class Sprite : Object
	{
	}

	/// <summary>
	/// Plays nothing; it keeps its volume and whether it has been played, so a run can tell.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public int playCount;

		public void Play()
		{
			playCount++;
		}
	}
}
