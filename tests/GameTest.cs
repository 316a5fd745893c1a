using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

/// <summary>
/// Each test starts the game as the start program does: an empty scene, no saved preferences, and
/// the stand-ins' lines caught.
/// </summary>
public abstract class GameTest
{
	protected StringWriter _output = new StringWriter();
	protected Player _player;

	protected BowlingSystem Game
	{
		get { return _player._game; }
	}

	protected GameTest()
	{
		Console.SetOut( _output );
		PlayerLoop.Clear();
		PlayerPrefs.DeleteAll();
		_player = new Player();
	}

	/// <summary>
	/// Starts the program again, as a second run does, with what the first one saved.
	/// </summary>
	protected void Restart()
	{
		PlayerLoop.Clear();
		_player = new Player();
	}

	protected string Commands( params string[] lines )
	{
		string screen = "";
		foreach ( string line in lines )
		{
			screen = _player.Command( line );
		}
		return screen;
	}
}
