using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : GameTest
{
	private int PinsDown
	{
		get { return Game._pinObjects.Count( pin => pin.IsDown ); }
	}

	[Fact]
	public void ThrowAtTheHeadPinKnocksPinsOnceEachAndEndsTheTurn()
	{
		_player.Throw( 0, 100 );

		Assert.InRange( PinsDown, 1, 9 );
		Assert.Equal( PinsDown, Game._frameScore[0][0] );
		Assert.Equal( 1, Game._currentBall );
		Assert.True( Game._objBallSelector.activeSelf );
		Assert.Equal( 1, Game._audioHitBall.playCount );
	}

	[Fact]
	public void FinishedFrameResetsThePins()
	{
		string screen = Commands( "throw 0 100", "throw 0 100" );

		Assert.Equal( 0, PinsDown );
		Assert.Equal( 1, Game._currentFrame );
		Assert.Contains( "1[6 - = 6] 2[]", screen );
		Assert.Contains( "Lamps lit: 0", screen );
	}

	[Fact]
	public void StrikeKnocksTheCornerPinsThroughOtherPinsAndCountsEachOnce()
	{
		string screen = Commands( "throw 64 80" );

		Assert.Equal( 10, Game._frameScore[0][0] );
		Assert.Contains( "1[X] 2[]", screen );
		Assert.Equal( 1, Game._audioStrike.playCount );
	}

	[Fact]
	public void EffectHidesWhenItsTweenHasFinished()
	{
		Game._effSpare.Play();
		PlayerLoop.Step();
		Assert.True( Game._effSpare.gameObject.activeSelf );
		for ( int i = 0; i < 30; i++ )
		{
			PlayerLoop.Step();
		}
		Assert.False( Game._effSpare.gameObject.activeSelf );
	}

	[Fact]
	public void RankingShowsSavedScoresInOrderAndPages()
	{
		foreach ( string name in new[] { "Ann 120", "Bob 300", "Cid 120" } )
		{
			Game._inputRankName.text = name.Split( ' ' )[0];
			Game._gameScore = int.Parse( name.Split( ' ' )[1] );
			Game.OnClickRegistScore();
		}
		Assert.Contains( "[analytics] event GameOver Score Bob 300", _output.ToString() );
		Restart();

		string screen = Commands( "ranking" );
		Assert.Equal( "Ranking\n  1. Bob 300\n  2. Ann 120\n  3. Cid 120\n[Close]", screen.Replace( "\r", "" ) );

		for ( int i = 0; i < 9; i++ )
		{
			RankingInnerData.RankData rankData = new RankingInnerData.RankData();
			rankData.name = "P" + i;
			rankData.score = 200 - i;
			RankingInnerData.Add( rankData );
		}
		RankingInnerData.Save();
		screen = Commands( "ranking close", "ranking" );
		Assert.Contains( "10. P8 192\n[Next] [Close]", screen.Replace( "\r", "" ) );
		screen = Commands( "ranking next" );
		Assert.Equal( "Ranking\n  11. Ann 120\n  12. Cid 120\n[Prev] [Close]", screen.Replace( "\r", "" ) );
		screen = Commands( "ranking next", "ranking prev" );
		Assert.Contains( "1. Bob 300", screen );
	}

	[Fact]
	public void RankingScreenSharesTheAdObjectShowsTheBannerAndIsTracked()
	{
		Assert.NotNull( GameObject.Find( "AdMob" ) );
		Commands( "ranking" );
		Commands( "ranking close" );

		string output = _output.ToString();
		Assert.Single( output.Split( '\n' ), line => line.Contains( "interstitial stand-in-interstitial: loaded" ) );
		Assert.Contains( "[analytics] screen Ranking", output );
		Assert.Matches( "banner stand-in-banner: shown(.|\\s)*session stopped\\s+\\[ads\\] banner stand-in-banner: hidden", output );
	}
}
