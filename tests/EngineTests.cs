using CSTween;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

public class EngineTests : GameTest
{
	private static void Steps( int count )
	{
		for ( int i = 0; i < count; i++ )
		{
			PlayerLoop.Step();
		}
	}

	[Fact]
	public void TweenPlaysAfterItsDelayFinishesOnceAndReverses()
	{
		CSTweenPosition sweep = Game._laneBar.GetComponent<CSTweenPosition>();
		int finished = 0;
		int reversed = 0;
		sweep.FinishedAction = new UnityEvent();
		sweep.FinishedAction.AddListener( () => finished++ );
		sweep.ReversedAction = new UnityEvent();
		sweep.ReversedAction.AddListener( () => reversed++ );
		sweep.Delay = 0.1f;

		Game._laneBar.Play();
		Steps( 5 );
		Assert.Equal( sweep.From.y, sweep.transform.localPosition.y, 3 );
		Steps( 45 );
		Assert.Equal( Mathf.Lerp( sweep.From.y, sweep.To.y, 0.9f ), sweep.transform.localPosition.y, 3 );
		Assert.True( sweep.enabled );
		Steps( 20 );
		Assert.Equal( sweep.To.y, sweep.transform.localPosition.y, 3 );
		Assert.False( sweep.enabled );
		Assert.Equal( 1, finished );

		sweep.Reverse();
		Steps( 60 );
		Assert.Equal( sweep.From.y, sweep.transform.localPosition.y, 3 );
		Assert.Equal( 1, finished );
		Assert.Equal( 1, reversed );
	}
}
