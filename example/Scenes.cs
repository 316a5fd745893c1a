// Does Unity's part for the game's scenes: builds them in code, wired as the scene files would
// hold them. Art is a blank placeholder: a sprite with a name.
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using CSTween;

/// <summary>
/// Builds the scenes in code and wires each field by hand; BuildGame must run, and the loop must
/// step once, before BuildRanking.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Set by BuildGame and read by BuildRanking, so a ranking built before any game screen gives
	/// its CreateAdMob a null prefab.
	/// </summary>
	private static GameObject _adPrefab;

	/// <summary>
	/// A null parent leaves the new object at the top of the hierarchy, as with the camera and
	/// analytics objects.
	/// </summary>
	private static GameObject Add( string name, Transform parent )
	{
		GameObject gameObject = new GameObject( name );
		gameObject.transform.SetParent( parent );
		return gameObject;
	}

	/// <summary>
	/// Each component gets its own GameObject, so every part can be switched on and off by itself,
	/// as the result holder and the ball selector are.
	/// </summary>
	private static T Add<T>( string name, Transform parent ) where T : Component, new()
	{
		return Add( name, parent ).AddComponent<T>();
	}

	/// <summary>
	/// Only the name is set, because Player.Show prints sprite names: the digit sprites print as 0
	/// to 9 and the ball sprites as their colours.
	/// </summary>
	private static Sprite NewSprite( string name )
	{
		Sprite sprite = new Sprite();
		sprite.name = name;
		return sprite;
	}

	/// <summary>
	/// The effect starts hidden, with a tween that grows it from zero width and height over half a
	/// second; ScaleEffect.Play shows it, and its Update hides it again once the tween switches
	/// itself off.
	/// </summary>
	private static ScaleEffect AddEffect( string name, Transform parent )
	{
		ScaleEffect effect = Add<ScaleEffect>( name, parent );
		CSTweenScale tween = effect.gameObject.AddComponent<CSTweenScale>();
		tween.From = new Vector3( 0, 0, 1 );
		tween.Duration = 0.5f;
		effect.gameObject.SetActive( false );
		return effect;
	}

	/// <summary>
	/// The game screen, with the ad prefab, analytics and the pins in a triangle at the lane's far
	/// end.
	/// </summary>
	public static BowlingSystem BuildGame()
	{
		Screen.height = 800;
		Transform canvas = new GameObject( "Canvas" ).transform;
		BowlingSystem system = Add<BowlingSystem>( "BowlingSystem", canvas );
		system._mainCamera = Add<Camera>( "Main Camera", null );
		system._spNumber = new Sprite[10];
		for ( int i = 0; i < 10; i++ )
		{
			system._spNumber[i] = NewSprite( i.ToString() );
		}
		system._imgRound = Add<Image>( "Round", canvas );
		// Player.Show reads these last to first, so Score0 is the rightmost digit printed.
		system._imgScore = new Image[4];
		for ( int i = 0; i < 4; i++ )
		{
			system._imgScore[i] = Add<Image>( "Score" + i, canvas );
		}
		system._toggleAudio = Add<Toggle>( "Mute", canvas );
		system._frames = new BowlingFrame[10];
		for ( int i = 0; i < 10; i++ )
		{
			BowlingFrame frame = Add<BowlingFrame>( "Frame" + ( i + 1 ), canvas );
			// The tenth frame has three ball boxes, and every other frame has two.
			frame._textOneScore = new Text[i == 9 ? 3 : 2];
			for ( int j = 0; j < frame._textOneScore.Length; j++ )
			{
				frame._textOneScore[j] = Add<Text>( "Ball" + ( j + 1 ), frame.transform );
			}
			frame._textFrameScore = Add<Text>( "Total", frame.transform );
			frame._imgNumber = Add<Image>( "Number", frame.transform );
			frame._imgNumberR = Add<Image>( "NumberR", frame.transform );
			system._frames[i] = frame;
		}
		system._textTotalScore = Add<Text>( "TotalScore", canvas );
		// Hidden at the start; Player steps the loop until this shows, which tells it the first
		// ball can be thrown.
		system._objBallSelector = Add( "BallSelector", canvas );
		system._objBallSelector.SetActive( false );

		Transform lane = Add( "Lane", canvas ).transform;
		system._laneBar = Add<LaneBar>( "LaneBar", lane );
		CSTweenPosition sweep = system._laneBar.gameObject.AddComponent<CSTweenPosition>();
		// The bar runs from y 165 down to y -190, the height of the ball's rest spot set below.
		sweep.From = new Vector3( 0, 165, 0 );
		sweep.To = new Vector3( 0, -190, 0 );
		// Four rows from the head pin at z 18.4, pins 0.6 apart across and 0.52 between rows.
		system._pinObjects = new PinObject[10];
		// Pin indexes run row by row, with x = (i * 2 - row) * 0.3. For row 3 this gives pins 7 to
		// 10 at x -0.9, -0.3, 0.3 and 0.9, all at z 18.4 + 3 * 0.52 = 19.96. That is just inside
		// the z 20 and |x| 1 limits past which PinObject.FixedUpdate takes a pin off.
		for ( int row = 0, pin = 0; row < 4; row++ )
		{
			for ( int i = 0; i <= row; i++, pin++ )
			{
				system._pinObjects[pin] = Add<PinObject>( "Pin" + ( pin + 1 ), lane );
				system._pinObjects[pin].gameObject.AddComponent<Image>().sprite = NewSprite( "pin" );
				// This must be set before the first loop step, because PinObject.Awake copies it
				// as the spot that ResetPin returns the pin to.
				system._pinObjects[pin]._realPosition = new Vector3( ( i * 2 - row ) * 0.3f, 0, 18.4f + row * 0.52f );
			}
		}
		Ball ball = Add<Ball>( "Ball", lane );
		ball._spBalls = new[] { NewSprite( "red" ), NewSprite( "blue" ), NewSprite( "green" ) };
		ball._imgBall = Add<Image>( "BallImage", ball.transform );
		ball._imgBall.sprite = ball._spBalls[0];
		// Player.Throw starts its drag from this local position, so a throw's dx and dy are
		// offsets from (0, -190).
		ball._imgBall.transform.localPosition = new Vector3( 0, -190, 0 );
		ball._imgShadow = Add<Image>( "Shadow", ball.transform );
		ball._imgShadow.transform.localPosition = new Vector3( 0, -200, 0 );
		ball._textPounds = Add<Text>( "Pounds", canvas );
		system._ball = ball;

		// Hidden until eventFiveRoundEnd fires; Player.ResultShown tests this object through the
		// score text's parent, so _textScore and _inputRankName must stay its children.
		GameObject result = Add( "Result", canvas );
		result.SetActive( false );
		system._textScore = Add<Text>( "Score", result.transform );
		system._inputRankName = Add<InputField>( "Name", result.transform );
		system.eventFiveRoundEnd = new UnityEvent();
		system.eventFiveRoundEnd.AddListener( () => result.SetActive( true ) );
		system.eventFiveRoundEnd.AddListener( system.StartInterstitial );

		system._twoSignal = Add<TwoSignal>( "TwoSignal", canvas );
		system._twoSignal._lamps = new[] { Add( "Lamp1", system._twoSignal.transform ), Add( "Lamp2", system._twoSignal.transform ) };
		system._effStrike = AddEffect( "Strike", canvas );
		system._effSpare = AddEffect( "Spare", canvas );
		system._audioBGM = Add<AudioSource>( "BGM", canvas );
		system._audioBallDrop = Add<AudioSource>( "BallDrop", canvas );
		system._audioHitBall = Add<AudioSource>( "HitBall", canvas );
		system._audioStrike = Add<AudioSource>( "Strike", canvas );

		// The prefab lies outside the scene, as an asset does: under an inactive holder.
		GameObject prefabs = new GameObject( "Prefabs" );
		// Step only collects active objects, so the loop never wakes the prefab's components under
		// this inactive holder; Instantiate copies them onto a new root and wakes the copy
		// instead.
		prefabs.SetActive( false );
		AdMobAdd adMob = Add<AdMobAdd>( "AdMob", prefabs.transform );
		adMob.Android_Banner = "stand-in-banner";
		adMob.Android_Interstitial = "stand-in-interstitial";
		_adPrefab = adMob.gameObject;
		Add<CreateAdMob>( "CreateAdMob", canvas ).instAdMobAdd = _adPrefab;
		TrackingAnalys tracking = Add<TrackingAnalys>( "TrackingAnalys", canvas );
		// This sits at the root. On the first loop step its Awake sets GoogleAnalyticsV4.instance,
		// which BuildRanking reads, so BuildRanking needs the loop stepped after BuildGame.
		tracking.analytics = Add<GoogleAnalyticsV4>( "GAv4", null );
		tracking.log = "Game";
		return system;
	}

	/// <summary>
	/// The ranking screen, ten rows a page, over the game screen. Uses the game screen's prefab
	/// and analytics, so BuildGame runs first.
	/// </summary>
	public static HighScoreTable BuildRanking()
	{
		// This is a root apart from the game canvas. Player closes the ranking by destroying this
		// object, which also removes its rows, ad objects and tracking.
		Transform canvas = new GameObject( "RankingCanvas" ).transform;
		HighScoreTable table = Add<HighScoreTable>( "HighScoreTable", canvas );
		// Ten rows make one page, and Player.Show lists only the rows left active.
		table._rankUnit = new RankUnit[10];
		for ( int i = 0; i < table._rankUnit.Length; i++ )
		{
			RankUnit row = Add<RankUnit>( "Row" + ( i + 1 ), table.transform );
			row._rank = Add<Text>( "Rank", row.transform );
			row._name = Add<Text>( "Name", row.transform );
			row._score = Add<Text>( "Score", row.transform );
			table._rankUnit[i] = row;
		}
		// Player.Show checks whether these two are active to offer Prev and Next.
		table.objPrev = Add( "Prev", canvas );
		table.objNext = Add( "Next", canvas );
		Add<CreateAdMob>( "CreateAdMob", canvas ).instAdMobAdd = _adPrefab;
		Add<CallAdBanner>( "CallAdBanner", canvas );
		TrackingAnalys tracking = Add<TrackingAnalys>( "TrackingAnalys", canvas );
		tracking.analytics = GoogleAnalyticsV4.instance;
		tracking.log = "Ranking";
		return table;
	}
}
