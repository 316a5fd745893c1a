using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void TypedCommandsChangeTheScreen()
	{
		string screen = Commands( "throw 0 100" );
		Assert.Contains( "1[6] 2[]", screen );
		Assert.Contains( "Pins standing: 4 6 7 10", screen );
		Assert.Contains( "Lamps lit: 1", screen );
		Assert.Equal( "The result is not shown yet.", Commands( "regist" ) );
		Assert.StartsWith( "Commands:", Commands( "bowl" ) );
	}

	[Fact]
	public void BallLookAndWeightStayInRangeAndTheWeightIsTheMassInAHit()
	{
		Assert.Contains( "Ball green 12 lb", Commands( "ball prev" ) );
		Assert.Contains( "Ball red 9 lb", Commands( "ball next", "weight down", "weight down", "weight down", "weight down" ) );
		_player.Throw( 0, 100 );
		float light = Game._pinObjects[0].Velocity.magnitude;
		_player.Throw( 0, 100 );

		Assert.Contains( "Ball red 16 lb", Commands( "weight up", "weight up", "weight up", "weight up", "weight up", "weight up", "weight up", "weight up" ) );
		_player.Throw( 0, 100 );
		Assert.True( Game._pinObjects[0].Velocity.magnitude > light );
	}

	[Fact]
	public void CurlGrowsWithEachThrowUntilReset()
	{
		_player.Throw( 1, 100 );
		float first = Game._ball._realPosition.x;
		_player.Throw( 1, 100 );
		_player.Throw( 1, 100 );
		Assert.NotEqual( first, Game._ball._realPosition.x );

		Commands( "throw 1 100", "curl reset" );
		_player.Throw( 1, 100 );
		Assert.Equal( first, Game._ball._realPosition.x );
	}

	[Fact]
	public void MuteIsSavedAndRestoredAtTheNextStart()
	{
		Assert.Contains( "Sound muted", Commands( "mute" ) );
		Restart();
		Assert.Contains( "Sound muted", _player.Show() );
		Assert.Contains( "Sound on", Commands( "mute" ) );
	}

	[Fact]
	public void FiveRoundsOfTenFramesEndTheGameWithTheResult()
	{
		string screen = "";
		for ( int i = 0; i < 12; i++ )
		{
			screen = Commands( "throw 64 80" );
		}
		Assert.Contains( "Round 2  Score 0300", screen );
		Assert.Contains( "1[] 2[]", screen );
		Assert.Contains( "Pins standing: 1 2 3 4 5 6 7 8 9 10", screen );

		for ( int i = 0; i < 48; i++ )
		{
			screen = Commands( "throw 64 80" );
		}
		Assert.Contains( "Round 5  Score 1500", screen );
		Assert.Contains( "Result: 1500 points", screen );
		Assert.Matches( "interstitial: shown\\s+.*closed(.|\\s)*interstitial: loaded", _output.ToString() );
		Assert.Equal( "The result covers the lane.", Commands( "throw 64 80" ) );

		Commands( "name Ann", "regist", "share" );
		Assert.Contains( "[analytics] event GameOver Score Ann 1500", _output.ToString() );
		Assert.Contains( "[share] Scored 1500 in Bowling! http://www.bowling-game.example/game_html/160.html", _output.ToString() );
	}
}
