/*
 * Runs the game. Ball's drag events drive a state machine: a release becomes a throw, and each
 * fixed step of a throw resolves hits between the ball and standing pins and between falling and
 * standing pins. When the ball is gone and no pin is still in play, the pin count goes into
 * _frameScore, the frame and ball counters advance, and NextRound waits one second, resetting pins
 * at the half-second mark. Ten frames make a game, and game totals add into _gameScore until
 * ROUND_NUM games fire eventFiveRoundEnd. Update redraws the score sheet from _frameScore every
 * frame.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
public class BowlingSystem : MonoBehaviour
{
	// ドラッグの状態
	enum DragState
	{
		None,// レーンに置かれてる状態
		Drag,// 投げるまでにドラッグしてる状態
		Throw,	// 投げてゴロゴロの状態
		NextRound,	// ストライクしたっぽい状態で手前にもどるまで
	}

	// ラウンドの数
	private const int ROUND_NUM = 5;
	// フレームの数
	private const int FRAME_NUM = 10;
	// ピンの数
	private const int PIN_NUM = 10;

	/// <summary>
	/// Starting in NextRound runs the one-second wait before the ball selector first appears.
	/// </summary>
	private DragState _dragState = DragState.NextRound;
	private Ball _dragBall;
	private Vector3 _dragPosition;
	private Vector3 _dragFrom;
	private float _nextRoundTime = 0;
	private static BowlingSystem _inst;

	public Camera _mainCamera;

	public Sprite[] _spNumber;

	public Image _imgRound;
	public Image[] _imgScore;
	public Toggle _toggleAudio;

	public BowlingFrame[] _frames;
	public Text _textTotalScore;

	public GameObject _objBallSelector;
	public LaneBar _laneBar;

	public Text _textScore;
	public InputField _inputRankName;
	public TwoSignal _twoSignal;
	public ScaleEffect _effSpare;
	public ScaleEffect _effStrike;

	// オーディオ
	public AudioSource _audioBGM;
	public AudioSource _audioBallDrop;
	public AudioSource _audioHitBall;
	public AudioSource _audioStrike;

	public Ball _ball;
	public PinObject[] _pinObjects;
	private int _hitPins;
	private bool needResetPins;
	public int _gameRound = 1;
	public int _gameScore;

	public int _currentFrame = 0;
	public int _currentBall = 0;

	/// <summary>
	/// Pins per throw: frames 0-8 hold two entries, the last frame three for its fill ball.
	/// </summary>
	public int[][] _frameScore;

	private float _spinRatio = 0.5f;


	public UnityEvent eventFiveRoundEnd;

	// オーディオありなし
	public void AudioEnable()
	{
		// Toggle on means muted; both the volumes and the stored preference follow it.
		float bgmVolume= _toggleAudio.isOn? 0 : 1;
		float seVolume= _toggleAudio.isOn ? 0 : 1;
		_audioBGM.volume = bgmVolume;
		_audioBallDrop.volume = seVolume;
		_audioHitBall.volume = seVolume;
		_audioStrike.volume = seVolume;

		PlayerPrefs.SetInt( "Mute", _toggleAudio.isOn ? 1 : 0 );
	}

	void Awake()
	{
		_inst = this;

		ResetFrameScore();

		// With no stored value the default 0 leaves sound on.
		int mute = PlayerPrefs.GetInt( "Mute", 0 );
		if ( mute > 0)
		{
			_toggleAudio.isOn = true;
			AudioEnable();
		}
	}

	private void ResetFrameScore()
	{
		_frameScore = new int[FRAME_NUM][];
		for ( int i = 0; i < FRAME_NUM; i++ )
		{
			_frameScore[i] = new int[ i== FRAME_NUM-1 ? 3 : 2];
			for ( int j = 0; j < _frameScore[i].Length; j++ )
			{
				_frameScore[i][j] = 0;
			}
		}
	}

	private int LeftPinsCount()
	{
		int count = 0;
		foreach ( PinObject pin in _pinObjects )
		{
			if ( ! pin.IsDown )
			{
				count++;
			}
		}
		return count;
	}

	// Use this for initialization
	void Start()
	{
		_audioBGM.Play();
		_laneBar.Play();
	}

	// Update is called once per frame
	void Update()
	{
		UpdateScoreRound();
		UpdateFrameBall();
	}


	private bool IsPinMoving()
	{
		foreach ( PinObject pin in _pinObjects )
		{
			if ( pin._isDown && pin.IsExist )
			{
				return true;
			}
		}
		return false;
	}

	void FixedUpdate()
	{
		float t = Time.fixedDeltaTime;


		if ( _dragState == DragState.Drag )
		{
			// ボールをドラッグしてる時
			_dragBall.SetBallPositionFrom( _dragPosition - _dragFrom );
		}
		else if ( _dragState == DragState.Throw )
		{
			UpdateCollidePins();
			// The throw ends only when the ball has gone inactive and no pin has _isDown set while
			// IsExist is still true.
			if ( !_dragBall.gameObject.activeSelf && !IsPinMoving() )
			{
				// 動いているピンがない＆投げたボールがないのでターン終了
				this._dragBall.ResetPosition();
				_dragState = DragState.NextRound;
				this._twoSignal.SetSignal( _currentBall + 1 );// （＋１足してるのは表示を動かさないタイミングに合わせるため）

				// _hitPins covers this throw only and is cleared after recording.
				_frameScore[_currentFrame][_currentBall] = _hitPins;
				this.needResetPins = false;

				if ( _currentFrame == FRAME_NUM - 1 )
				{
					// 最終フレームの処理。
					if ( LeftPinsCount() == 0 )
					{
						needResetPins = true;
						if ( _hitPins == PIN_NUM )
						{
							// ストライク演出
							_effStrike.Play();
							_audioStrike.Play();
						}
						else
						{
							// スペア演出
							_effSpare.Play();
						}
					}

				  	// throwCount is the last ball index allowed in the final frame; a third ball
				  	// exists only when the first two total 10 or more. E.g. 7 then 2 ends after
				  	// index 1, and 10 then 3 allows index 2.
				  	int throwCount = 1;
					if ( _frameScore[_currentFrame][0]+_frameScore[_currentFrame][1] >= PIN_NUM )
					{
						// 2投で終わらせる２通りパターン、１回目２回目合わせて１０本以上
						throwCount = 2;
					}
					if ( _currentBall < throwCount )
					{
						_currentBall++;
					}
					else
					{
						// 最終フレーム終わり
						_currentFrame++;
						_currentBall = 0;
						// _currentFrame is already past the last frame here, so IsDecideScore
						// treats every frame as final and the full game is summed.
						_gameScore += GetTotalScore();
						// After the last game pins stay down and the score goes out through
						// eventFiveRoundEnd. Otherwise the pin reset in NextRound starts a new
						// game, because _currentFrame equals FRAME_NUM.
						if ( _gameRound == ROUND_NUM )
						{
							this.needResetPins = false;
							_textScore.text = _gameScore.ToString();
							this.eventFiveRoundEnd.Invoke();
						}
						else
						{
							this.needResetPins = true;
						}
					}
				}
				else
				{

					if ( LeftPinsCount() == 0 )
					{
						// Clearing all pins on the second ball is a spare, on the first a strike.
						if ( _currentBall == 1 )
						{
							// スペア演出
							_effSpare.Play();
						}
						else
						{
							// ストライク演出
							_effStrike.Play();
							_audioStrike.Play();
						}
					}

					if ( LeftPinsCount() == 0 || _currentBall == 1 )
					{
						// ストライク or もう投げるターン終わり、フレーム移動させる。
						this._currentFrame++;
						this._currentBall = 0;
						needResetPins = true;
					}
					else
					{
						_currentBall++;
					}

				}

				_hitPins = 0;
				_laneBar.Play();

			}
		}
		else if ( this._dragState == DragState.NextRound )
		{
			// prevRoundTime catches the one step that crosses 0.5 s, so the pin reset runs once
			// per wait; past 1 s control returns to None and the selector shows.
			float prevRoundTime = _nextRoundTime;
			_nextRoundTime += t;
			if ( _nextRoundTime > 1.0f )
			{
				_nextRoundTime = 0;
				this._dragState = DragState.None;
				this._objBallSelector.SetActive( true );
			}
			else if ( prevRoundTime <= 0.5f && ( _nextRoundTime > 0.5f ) )
			{
				if ( this.needResetPins )
				{
					foreach ( PinObject pin in _pinObjects )
					{
						pin.ResetPin();
					}

					if ( _currentFrame == FRAME_NUM )
					{
						// ラウンド移動

						_gameRound++;

						_currentFrame = 0;
						_currentBall = 0;
						ResetFrameScore();
					}

				}
				_twoSignal.SetSignal( _currentBall );
			}

		}
	}




	/// <summary>
	/// The pin is pushed along the ground direction from ball to pin, with any backward part
	/// removed. The pin gets speed k·ballMass/total, and the ball loses k·pinMass/total along that
	/// line, so a heavier ball passes on more speed and keeps more.
	/// </summary>
	private void HitBall( Ball ball, PinObject pin )
	{
		Vector3 posBall = ball._realPosition;
		pin.HitBall( posBall );

		Vector3 posPin = pin._realPosition;

		float mass = pin.Mass + ball.Mass;
		Vector3 heading = posPin - posBall;
		heading.y = 0;
		if ( heading.z < 0 )
		{
			heading.z = 0;
		}
		heading = heading.normalized;

		Vector3 ballVel = ball.Velocity;
		float k = Vector3.Dot( heading, ballVel );
		Vector3 velPin = heading * k * (ball.Mass / mass );
		Vector3 velBall = -heading * k * (pin.Mass / mass );
		pin.Velocity = velPin;
		ball.Velocity += velBall;

		// Forward speed is floored at 1.2 so the ball keeps rolling to the lane end and the throw
		// can finish.
		if ( ball.Velocity.z < 1.2f )
		{
			Vector3 v = ball.Velocity;
			v.z = 1.2f;
			ball.Velocity = v;
		}
	}

	/// <summary>
	/// Uses the same split as HitBall, but only the struck pin gains speed; the striking pin keeps
	/// its velocity.
	/// </summary>
	private void HitPin( PinObject pinT, PinObject pin )
	{
		Vector3 posT = pinT._realPosition;
		pin.HitBall( posT );

		Vector3 posPin = pin._realPosition;

		float mass = pin.Mass + pinT.Mass;
		Vector3 heading = posPin - posT;
		heading.y = 0;
		if ( heading.z < 0 )
		{
			heading.z = 0;
		}
		heading = heading.normalized;

		Vector3 velT = pinT.Velocity;
		float k = Vector3.Dot( heading, velT );
		Vector3 velPin = heading * k * (pinT.Mass / mass );
		pin.Velocity = velPin;
	}

	private void UpdateCollidePins()
	{
		Vector3 ballPos = this._ball._realPosition;


		foreach ( PinObject pin in _pinObjects )
		{
			Vector3 pinPos = pin._realPosition;
			if ( !pin.IsDown )
			{
				float distance = ( ballPos - pinPos ).magnitude;
				// Each contact within 0.35 lane units adds one to _hitPins, and the first plays
				// the hit sound.
				if ( distance < 0.35f )
				{
					HitBall( _ball, pin );
					_hitPins++;
					if ( _hitPins == 1 )
					{
						_audioHitBall.Play();
					}

				}
			}

			// 手前に処理する。
			if ( ballPos.z > pinPos.z && this._ball.transform.GetSiblingIndex() > pin.transform.GetSiblingIndex() )
			{
				this._ball.transform.SetSiblingIndex( pin.transform.GetSiblingIndex() );
			}
		}


		// Each falling pin knocks standing pins within 0.2; a struck pin has IsExist cleared at
		// once and adds one to _hitPins.
		int totalPins = _pinObjects.Length;
		for ( int i = 0; i < totalPins ; i++ )
		{
			PinObject pinT = _pinObjects[i];
			if ( pinT.IsExist && pinT._isDown )
			{
				Vector3 posT = pinT._realPosition;
				for ( int j = 0; j < totalPins; j++ )
				{
					if ( i != j )
					{
						PinObject pin = _pinObjects[j];
						if ( pin.IsExist && ! pin._isDown)
						{
							Vector3 pinPos = pin._realPosition;
							float distance = ( posT - pinPos ).magnitude;
							if ( distance < 0.2f )
							{
								HitPin( pinT, pin );
								pin.IsExist = false;

								_hitPins++;
							}
						}
					}
				}
			}
		}

	}


	private void UpdateScoreRound()
	{
		// _spNumber is indexed by round and by digit, so it needs at least ten sprites.
		_imgRound.sprite = _spNumber[_gameRound];

		int score = _gameScore;
		for ( int i = 0; i < _imgScore.Length; i++ )
		{
			// Digits fill _imgScore from the lowest up; 1234 on four images shows 4,3,2,1, and
			// higher digits than the images hold aren't shown.
			int num = score%10;
			_imgScore[i].sprite = _spNumber[num];
			score /= 10;
		}
	}

	public static void BallBound()
	{
		if ( _inst != null )
		{
			_inst._audioBallDrop.Play();
		}
	}
	private bool IsStrike( int idFrame)
	{
		int[] scores = this._frameScore[idFrame];
		if ( scores[0] == PIN_NUM )
		{
			return true;
		}

		return false;
	}
	private bool IsSpare( int idFrame )
	{
		if ( !IsStrike( idFrame) )
		{
			int[] scores = this._frameScore[idFrame];
			int totalPin = scores[0] + scores[1];
			if ( totalPin == PIN_NUM )
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Gives the following frame's first ball once that frame has at least one ball thrown or is
	/// already finished.
	/// </summary>
	private bool GetNextScore( int idFrame, out int  score)
	{
		score = 0;
		int nextFrame = idFrame + 1;
		if ( nextFrame == this._currentFrame )
		{
			if ( 0 < this._currentBall )
			{
				score = this._frameScore[nextFrame][0];
				return true;
			}
		}
		else if ( nextFrame < this._currentFrame )
		{
			if ( nextFrame < FRAME_NUM )
			{
				score = this._frameScore[nextFrame][0];
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Gives the second bonus ball after a strike. Normally that is the next frame's second ball,
	/// but when the next frame (0-8) is also a strike it is the first ball of the frame after. In
	/// the last frame a strike doesn't end the frame, so its second ball is used. E.g. strikes in
	/// frames 3 and 4 and a 6 to open frame 5 give frame 3 10+10+6.
	/// </summary>
	private bool GetNextScoreTwo( int idFrame, out int score )
	{
		score = 0;
		{
			if ( idFrame +1 == _currentFrame )
			{
				if ( idFrame + 1 == FRAME_NUM - 1 ) //最終行？
				{
					if ( _currentBall > 1 )
					{
						score = this._frameScore[idFrame+1][1];
						return true;
					}
				}
				else
				{
					if ( IsStrike( idFrame + 1 ) )
					{
						if ( idFrame + 2 == _currentFrame )
						{
							if ( _currentBall > 0 )
							{
								score = this._frameScore[idFrame+2][0];
								return true;
							}
						}
						else if ( idFrame+2 < _currentFrame )
						{
							score = this._frameScore[idFrame+2][0];
							return true;
						}
					}
					else
					{
						if ( 1 < _currentBall )
						{
							score = this._frameScore[idFrame+1][1];
							return true;
						}
					}
				}
			}
			else if ( idFrame+1 < _currentFrame )
			{

				if ( IsStrike(idFrame+1) )
				{
					if ( idFrame+1 == FRAME_NUM - 1 ) // 最終行
					{
						if ( _currentFrame > idFrame + 1 )
						{
							score = _frameScore[idFrame+1][1];
							return true;
						}
					}
					else
					{
						if ( (idFrame+2) < FRAME_NUM )
						{
							if ( idFrame+2 == _currentFrame )
							{
								if ( _currentBall > 0 )
								{
									score = _frameScore[idFrame+2][0];
									return true;
								}
							}
							else if ( idFrame+2 < _currentFrame )
							{
								score = this._frameScore[idFrame+2][0];
								return true;
							}
						}
					}
				}
				else
				{
					if ( (idFrame+1) < FRAME_NUM )
					{
						score = _frameScore[idFrame + 1][1];
						return true;
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// A frame is final when the game is over, when it is an open frame already left, or when its
	/// strike or spare bonus balls are known; the current frame and later ones never are.
	/// </summary>
	private bool IsDecideScore( int idFrame )
	{
		if ( _currentFrame >= FRAME_NUM )
		{
			return true;
		}
		if ( idFrame < _currentFrame )
		{
			if ( IsStrike( idFrame ) )
			{
				int score1, score2;
				if ( GetNextScore( idFrame, out score1 ) )
				{
					if ( GetNextScoreTwo( idFrame, out score2 ) )
					{
						return true;
					}
				}

			}
			else if ( IsSpare( idFrame ) )
			{
				int score1;
				if ( GetNextScore( idFrame, out score1 ) )
				{
					return true;
				}
			}
			else
			{
				// フルスイング。。
				return true;
			}
		}
		else
		{
			// 未スロー
			if ( idFrame == _currentFrame )
			{
				return false;
			}
		}
		return false;
	}
	/// <summary>
	/// Frames 0-8 with a strike or spare score 10 plus bonus; open frames and the last frame sum
	/// their pins, fill balls included. A non-final frame counts 0.
	/// </summary>
	private int GetFrameScore( int idFrame )
	{
		if ( this.IsDecideScore( idFrame ) )
		{
			if ( idFrame != FRAME_NUM - 1 )
			{
				if ( IsStrike( idFrame ) )
				{
					int score1, score2;
					GetNextScore( idFrame, out score1 );
					GetNextScoreTwo( idFrame, out score2 );
					return PIN_NUM + score1 + score2;
				}
				else if ( IsSpare( idFrame ) )
				{
					int score1;
					GetNextScore( idFrame, out score1 );
					return PIN_NUM + score1;
				}
			}
			int r = 0;
			for ( int i = 0; i < _frameScore[idFrame].Length; i++ )
			{
				r += _frameScore[idFrame][i];
			}
			return r;
		}
		return 0;
	}

	private int GetTotalScore()
	{
		int score = 0;
		for ( int i = 0; i < FRAME_NUM; i++ )
		{
			score += GetFrameScore( i );
		}
		return score;
	}
	private void UpdateFrameBall()
	{
		int score = 0;
		for ( int i = 0; i < FRAME_NUM; i++ )
		{
			BowlingFrame frame = this._frames[i];
			int s = 0;
			for ( int j = 0; j < frame._textOneScore.Length; j++ )
			{


				// Marks: 0 shows '-', 10 shows X (or '/' in a second slot of frames 0-8), and a
				// running sum of 10 in frames 0-8 shows '/'; e.g. 3 then 7 gives '3' and '/'.
				int num = _frameScore[i][j];
				s += num;
				if ( num == 0 )
				{
					frame._textOneScore[j].text = "-";
				}
				else if ( num == PIN_NUM )
				{
					if ( i == FRAME_NUM - 1 )
					{
						frame._textOneScore[j].text = "X";
					}
					else
					{
						frame._textOneScore[j].text = j == 0 ? "X" : "/";
					}
				}
				else if ( i < FRAME_NUM -1 && s == PIN_NUM )
				{
					frame._textOneScore[j].text = "/";
				}
				else
				{
					frame._textOneScore[j].text = num.ToString();
				}
			}
			score += GetFrameScore( i );
			frame._textFrameScore.text = score.ToString();

			// The current frame shows only thrown balls; a past strike in frames 0-8 shows only
			// its X; future frames show their number image.
			if ( i == this._currentFrame )
			{
				for ( int j = 0; j < frame._textOneScore.Length; j++ )
				{
					frame._textOneScore[j].gameObject.SetActive( j < this._currentBall);
				}
				frame._imgNumber.gameObject.SetActive( false) ;
				frame._imgNumberR.gameObject.SetActive( true );
				frame._textFrameScore.gameObject.SetActive( false );
			}
			else if ( i < this._currentFrame )
			{
				
				if ( IsStrike( i ) && i != FRAME_NUM -1 )
				{
					for ( int j = 0; j < frame._textOneScore.Length; j++ )
					{
						frame._textOneScore[j].gameObject.SetActive( j == 0 );
					}
				}
				else
				{
					for ( int j = 0; j < frame._textOneScore.Length; j++ )
					{
						frame._textOneScore[j].gameObject.SetActive( true );
					}
				}
				frame._imgNumber.gameObject.SetActive( false );
				frame._imgNumberR.gameObject.SetActive( true );
				// A cumulative total appears only once the frame is final, and non-final frames
				// add 0 to the running total.
				frame._textFrameScore.gameObject.SetActive( IsDecideScore( i ) );
			}
			else
			{
				for ( int j = 0; j < frame._textOneScore.Length; j++ )
				{
					frame._textOneScore[j].gameObject.SetActive( false );
				}
				frame._imgNumber.gameObject.SetActive( true );
				frame._imgNumberR.gameObject.SetActive( false );
				frame._textFrameScore.gameObject.SetActive( false );
			}
		}
		_textTotalScore.text = score.ToString( );
	}


#region eventDrag
	private Vector3 ConvertWorld( Vector3 pos )
	{
		return _mainCamera.ScreenToWorldPoint( pos );
	}

	/// <summary>
	/// These static entry points rely on _inst set in Awake.
	/// </summary>
	public static void OnStartDragBall( PointerEventData eventData, Ball ball )
	{
		_inst.onDragStartBall( eventData, ball );
	}

	public static void OnEndDragBall( PointerEventData eventData, Ball ball )
	{
		_inst.onDragEndBall( eventData, ball );
	}

	public static void OnDragBall( PointerEventData eventData, Ball ball )
	{
		_inst.onDragBall( eventData, ball );
	}

	private void onDragStartBall( PointerEventData eventData, Ball ball )
	{
		if ( this._dragState== DragState.None)
		{
			_dragBall = ball;
			this.dragStartTo( _dragBall, ConvertWorld( eventData.position ) );
			this._dragState = DragState.Drag;
		}
	}
	private void onDragBall( PointerEventData eventData, Ball ball )
	{
		if ( this._dragState == DragState.Drag )
		{
			this.dragTo( this._dragBall, ConvertWorld( eventData.position ) );
		}

	}

	private void onDragEndBall( PointerEventData eventData, Ball ball )
	{
		if ( this._dragState == DragState.Drag )
		{
			this.dragTo( this._dragBall, ConvertWorld( eventData.position ) );
			this.dragEndTo( this._dragBall, ConvertWorld( eventData.position ) );
			this._dragState = DragState.Throw;
		}

	}

	private void dragStartTo( Ball ball, Vector3 worldPos )
	{
		Transform canvas = ball.transform.parent;
		// The pointer goes into the ball's parent space, so drag offsets share units with the
		// ball's localPosition.
		this._dragPosition = canvas.worldToLocalMatrix.MultiplyPoint( worldPos );
		this._dragFrom = this._dragPosition;
		this._objBallSelector.SetActive( false );
	}

	private void dragTo( Ball ball, Vector3 worldPos )
	{
		Transform canvas = ball.transform.parent;
		this._dragPosition = canvas.worldToLocalMatrix.MultiplyPoint( worldPos );
	}
	private void dragEndTo( Ball ball, Vector3 worldPos )
	{
		Transform canvas = ball.transform.parent;
		this._dragPosition = canvas.worldToLocalMatrix.MultiplyPoint( worldPos );
		_dragBall.ThrowBall( this._dragPosition - this._dragFrom, _spinRatio );
		// Each throw raises spin by 0.1, from 0.5 up to 2.0, so curves grow stronger until
		// OnClickCleat puts it back to 0.5.
		_spinRatio = Mathf.Clamp( _spinRatio + 0.1f, 0.5f, 2.0f );
	}

#endregion

	// カールの調整のリセット
	public void OnClickCleat()
	{
		this._spinRatio = 0.5f;
	}

	public void OnClickRegistScore()
	{
		RankingInnerData.RankData rankData = new RankingInnerData.RankData();
		rankData.name = _inputRankName.text;
		rankData.score = _gameScore;
		RankingInnerData.Load();
		RankingInnerData.Add( rankData );
		RankingInnerData.Save();

		GoogleAnalyticsV4.instance.LogEvent( "GameOver", "Score", _inputRankName.text, _gameScore );
	}
	public void OnClickSocial()
	{
		string title = "Scored " + _gameScore + " in Bowling! ";
		string url = "http://www.bowling-game.example/game_html/160.html";
		SocialConnector.Share( title,url);
	}

	public void StartInterstitial()
	{
		AdMobAdd.StartInterstitial();
	}

}
