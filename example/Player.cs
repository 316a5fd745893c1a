// Does Unity's part for the player: runs the player loop and turns typed commands into the
// player's touches and clicks, then prints what the screen shows.
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;

public class Player
{
	/// <summary>
	/// A throw's drag moves in this many equal steps, one fixed step each.
	/// </summary>
	private const int DRAG_STEPS = 5;
	/// <summary>
	/// No throw takes longer than a minute of game time.
	/// </summary>
	private const int MAX_STEPS = 3000;

	private const string COMMANDS = "Commands: throw DX DY, ball next, ball prev, weight up, weight down, curl reset, mute, name TEXT, regist, share, ranking, ranking next, ranking prev, ranking close";

	public BowlingSystem _game;
	private HighScoreTable _ranking;

	public static void Main()
	{
		Player player = new Player();
		Console.WriteLine( player.Show() );
		string line;
		while ( ( line = Console.ReadLine() ) != null )
		{
			if ( Console.IsInputRedirected )
			{
				Console.WriteLine( "> " + line );
			}
			Console.WriteLine( player.Command( line ) );
		}
		PlayerLoop.Clear();
	}

	/// <summary>
	/// Opens the game screen and runs the loop until the first ball can be thrown.
	/// </summary>
	public Player()
	{
		_game = Scenes.BuildGame();
		StepUntilSelector();
	}

	private void StepUntilSelector()
	{
		for ( int i = 0; i < MAX_STEPS && !_game._objBallSelector.activeSelf; i++ )
		{
			PlayerLoop.Step();
		}
	}

	private bool ResultShown
	{
		get { return _game._textScore.transform.parent.gameObject.activeSelf; }
	}

	/// <summary>
	/// Carries out one typed command, steps the loop once and returns what the screen shows.
	/// </summary>
	public string Command( string line )
	{
		string[] words = line.Trim().Split( ' ' );
		int dx, dy;
		if ( words[0] == "throw" && ResultShown )
		{
			return "The result covers the lane.";
		}
		if ( ( words[0] == "name" || line == "regist" || line == "share" ) && !ResultShown )
		{
			return "The result is not shown yet.";
		}
		if ( words[0] == "throw" && words.Length == 3 && int.TryParse( words[1], out dx ) && int.TryParse( words[2], out dy ) )
		{
			Throw( dx, dy );
		}
		else if ( words[0] == "name" )
		{
			_game._inputRankName.text = line.Trim().Substring( 4 ).Trim();
		}
		else if ( !Click( line ) )
		{
			return COMMANDS;
		}
		PlayerLoop.Step();
		return Show();
	}

	/// <summary>
	/// Clicks a button of the ball selector, the sound toggle, the result or the ranking screen.
	/// </summary>
	private bool Click( string line )
	{
		switch ( line )
		{
			case "ball next": _game._ball.NextBall(); break;
			case "ball prev": _game._ball.PrevBall(); break;
			case "weight up": _game._ball.UpBounds(); break;
			case "weight down": _game._ball.DownBounds(); break;
			case "curl reset": _game.OnClickCleat(); break;
			case "regist": _game.OnClickRegistScore(); break;
			case "share": _game.OnClickSocial(); break;
			case "mute":
				_game._toggleAudio.isOn = !_game._toggleAudio.isOn;
				_game.AudioEnable();
				break;
			case "ranking":
				_ranking = _ranking ?? Scenes.BuildRanking();
				break;
			case "ranking next":
			case "ranking prev":
			case "ranking close":
				if ( _ranking == null )
				{
					return false;
				}
				if ( line == "ranking next" )
				{
					_ranking.OnClickNextData();
				}
				else if ( line == "ranking prev" )
				{
					_ranking.OnClickPrevData();
				}
				else
				{
					UnityEngine.Object.Destroy( _ranking.transform.parent.gameObject );
					_ranking = null;
				}
				break;
			default: return false;
		}
		return true;
	}

	/// <summary>
	/// Drags the ball from its rest spot by dx right and dy up, releases it, and runs the loop
	/// until the ball selector shows again.
	/// </summary>
	public void Throw( int dx, int dy )
	{
		Ball ball = _game._ball;
		PointerEventData data = new PointerEventData();
		Vector3 from = ball._imgBall.transform.localPosition;
		data.position = from;
		ball.OnBeginDrag( data );
		for ( int i = 1; i <= DRAG_STEPS; i++ )
		{
			data.position = from + new Vector3( dx, dy, 0 ) * i / DRAG_STEPS;
			ball.OnDrag( data );
			PlayerLoop.Step();
		}
		ball.OnEndDrag( data );
		StepUntilSelector();
	}

	/// <summary>
	/// Reads off the scene's objects what the screen shows now.
	/// </summary>
	public string Show()
	{
		StringBuilder text = new StringBuilder();
		if ( _ranking != null )
		{
			text.AppendLine( "Ranking" );
			foreach ( RankUnit row in _ranking._rankUnit.Where( r => r.gameObject.activeSelf ) )
			{
				text.AppendLine( "  " + row._rank.text + ". " + row._name.text + " " + row._score.text );
			}
			text.Append( ( _ranking.objPrev.activeSelf ? "[Prev] " : "" ) + ( _ranking.objNext.activeSelf ? "[Next] " : "" ) + "[Close]" );
			return text.ToString();
		}
		string score = string.Concat( _game._imgScore.Reverse().Select( image => image.sprite.name ) );
		text.AppendLine( "Round " + _game._imgRound.sprite.name + "  Score " + score );
		for ( int i = 0; i < _game._frames.Length; i++ )
		{
			BowlingFrame frame = _game._frames[i];
			string marks = string.Join( " ", frame._textOneScore.Where( t => t.gameObject.activeSelf ).Select( t => t.text ) );
			string total = frame._textFrameScore.gameObject.activeSelf ? " = " + frame._textFrameScore.text : "";
			text.Append( ( i + 1 ) + "[" + marks + total + "] " );
		}
		text.AppendLine();
		text.AppendLine( "Total " + _game._textTotalScore.text );
		text.AppendLine( "Pins standing: " + string.Join( " ", _game._pinObjects.Where( p => !p.IsDown ).Select( p => p.gameObject.name.Substring( 3 ) ) ) );
		text.AppendLine( "Lamps lit: " + _game._twoSignal._lamps.Count( l => l.activeSelf ) );
		text.AppendLine( "Ball " + _game._ball._imgBall.sprite.name + " " + _game._ball._textPounds.text + " lb" );
		text.Append( "Sound " + ( _game._audioBGM.volume == 0 ? "muted" : "on" ) );
		if ( ResultShown )
		{
			text.Append( "\nResult: " + _game._textScore.text + " points. Name: " + _game._inputRankName.text );
		}
		return text.ToString();
	}
}
