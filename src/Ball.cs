/*
 * Moves a UI ball image and its shadow. While dragged, the ball follows offsets from its start
 * point and records recent positions. Once thrown, it simulates motion each fixed step in a lane
 * space held in _realPosition, with x across, y height and z down the lane, and projects that onto
 * the screen with depth-based shrinking. Throw speed comes from the gap between the release point
 * and a recorded position about 0.05 s older. The first floor contact calls
 * BowlingSystem.BallBound, and every drag event is forwarded to BowlingSystem.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Ball : MonoBehaviour ,IDragHandler, IBeginDragHandler, IEndDragHandler
{
	private const int NUM_POSITION_TIME = 20;

	struct PositionTime
	{
		public float Time;
		public Vector3 Position;
	}

	/// <summary>
	/// Ring buffer of recent drag positions; each entry's Time is its age in seconds, grown every
	/// fixed step and reset to 0 when written.
	/// </summary>
	private PositionTime[] _posTimes = new PositionTime[NUM_POSITION_TIME];
	private int _curPosTime;

	public Image _imgBall;
	public Image _imgShadow;


	public Text _textPounds;
	public Sprite[] _spBalls;

	private Vector3 _firstPos;
	private Vector3 _firstShadowPos;

	private Vector3 _prevBallFrom;
	private float _minPosX = -410;
	private float _maxPosX = 410;
	private float _minPosY = -320;
	private float _maxPosY = 110;

	private int _curBall;
	private int _curPounds = 12;

	private bool _isThrown;
	private bool _isFirstDrop;

	public Vector3 _realPosition = new Vector3( 0, 0, 0 );
	public Vector3 _realSize = new Vector3( 1, 1, 20 );

	private float _gravity = 6;
	private float _spinPower;

	private Vector3 _ballDirection= new Vector3(0,0,0);
	public float Mass
	{
		get
		{
			return _curPounds;
		}
	}
	public Vector3 Velocity
	{
		get
		{
			return _ballDirection;
		}
		set
		{
			_ballDirection = value;
		}
	}



	// Use this for initialization
	void Start()
	{
		_textPounds.text = _curPounds.ToString();
		_firstPos = _imgBall.transform.localPosition;
		_firstShadowPos = _imgShadow.transform.localPosition;

	}

	void FixedUpdate()
	{
		
		float t= Time.fixedDeltaTime;

		for ( int i = 0 ; i < _posTimes.Length; i++ )
		{
			_posTimes[i].Time+= t;
		}
		
		if ( _isThrown )
		{
			// Past the far end of the lane (z above 20 with the default size) the ball hides
			// itself; BowlingSystem treats the inactive ball as the end of the throw.
			if ( _realPosition.z > _realSize.z )
			{
				// goal

				gameObject.SetActive( false );
				return;
			}
			_ballDirection.y -= _gravity * t;

			_realPosition += _ballDirection * t;
			_realPosition.x = Mathf.Clamp( _realPosition.x, - _realSize.x, _realSize.x );

			if ( _realPosition.y < 0 )
			{
				// A floor hit keeps half the vertical speed, turned upward.
				_ballDirection.y = Mathf.Abs( _ballDirection.y * 0.5f );
				_realPosition.y = 0;
				if ( !_isFirstDrop )
				{
					_isFirstDrop = true;
					BowlingSystem.BallBound();
				}

				// Spin decays by 0.3 per second toward 0 only while touching the floor, and the
				// amount removed is added to sideways speed. E.g. spin 0.4 with a 0.02 s step
				// loses 0.006, and x velocity gains 0.006.
				float prevSpin = _spinPower;
				float diff = t * 0.3f;
				if ( _spinPower > 0 )
				{
					_spinPower = Mathf.Clamp( _spinPower - diff , 0, 1 );
				}
				else
				{
					_spinPower = Mathf.Clamp( _spinPower + diff, -1, 0 );
				}
				_ballDirection.x += prevSpin - _spinPower;
			}

			
			Vector3 pos;
			float scale;
			RealPosToPosScale( _realPosition, out pos, out scale );
			
			_imgBall.transform.localPosition = pos;
			_imgBall.transform.localScale = Vector3.one * scale;

			Vector3 realPos2 = _realPosition;
			realPos2.y = 0;
			RealPosToPosScale( realPos2, out pos, out scale );
			// The shadow sits at the ground projection, shifted by the original ball-to-shadow
			// offset scaled down with depth.
			pos += (this._firstShadowPos - this._firstPos ) * scale;
			_imgShadow.transform.localPosition = pos;
			_imgShadow.transform.localScale = Vector3.one * scale;
		}
	}

	private void RealPosToPosScale( Vector3 rpos, out Vector3 pos, out float scale )
	{
		float power = 0.4f;
		float rx = Mathf.Clamp( rpos.x / _realSize.x, -1, 1);
		float ry = Mathf.Clamp( rpos.y / _realSize.y, 0, 1);
		float rz = Mathf.Clamp01( rpos.z / _realSize.z);
		// Raising the depth ratio to 0.4 makes near depth changes move the image far more than
		// distant ones; half way (0.5) gives about 0.76, so scale is about 0.36.
		rz = Mathf.Pow( rz, power ) / Mathf.Pow( 1.0f, power );

		Vector3 pos0;
		// The near view spreads x across ±410 and height over -190..130, the far view narrows x to
		// -29..62; the result blends between the two by depth ratio.
		pos0.x = rx * _maxPosX;
		pos0.y = ry * 320 -190;
		pos0.z = 0;

		Vector3 pos1;
		pos1.x= Mathf.Lerp( -29, 62, ( rx + 1 ) * 0.5f );
		pos1.y = rpos.y * 35.5f + 165;
		pos1.z = 0;

		pos = Vector3.Lerp( pos0, pos1, rz );		
		scale = Mathf.Lerp( 1f, 0.15f, rz );
	}

	public void SetBallPositionFrom( Vector3 pos )
	{
		_prevBallFrom = pos;

		// The raw offset is recorded before clamping, so throw speed follows finger motion even
		// outside the allowed area.
		_posTimes[_curPosTime].Position = pos;
		_posTimes[_curPosTime].Time = 0;
		_curPosTime = ( _curPosTime + 1 ) % NUM_POSITION_TIME;

		pos += _firstPos;
		pos.z = _firstPos.z;
		pos.x = Mathf.Clamp( pos.x, _minPosX, _maxPosX );
		pos.y = Mathf.Clamp( pos.y, _minPosY, _maxPosY );
		_imgBall.transform.localPosition = pos;

		pos.y = _firstShadowPos.y;
		_imgShadow.transform.localPosition = pos;
	}

	/// <summary>
	/// Returns the recorded position whose age is closest to t.
	/// </summary>
	private Vector3 GetPrevPosition( float t )
	{
		float prevT = Mathf.Abs( this._posTimes[0].Time - t );
		Vector3 prevP = this._posTimes[0].Position;
		for ( int i = 1; i < this._posTimes.Length; i++ )
		{
			float diff = Mathf.Abs( _posTimes[i].Time - t );
			if ( diff < prevT )
			{
				prevT = diff;
				prevP = this._posTimes[i].Position;
			}
		}

		return prevP;
	}

	public void ThrowBall( Vector3 pos, float spinRatio )
	{
		// Scales the drag difference to an 800-pixel-high screen.
		float w = 800f / Screen.height;


		_isThrown = true;
		_isFirstDrop = false;
		_realPosition.x = (_firstPos.x + pos.x) / _maxPosX;
		// This reduces to pos.y / 320, clamped to 0.._realSize.y.
		_realPosition.y = Mathf.Clamp( ( _firstPos.y + pos.y - _firstPos.y ) / 320, 0 , _realSize.y );
		_realPosition.z = 0;

		Vector3 dir = pos - GetPrevPosition( 0.05f );
		dir *= w;
		_ballDirection.x = Mathf.Clamp( dir.x , -0.2f, 0.2f );
		_ballDirection.y = 0;
		// Forward speed is a fifth of the upward drag, at least 1.2 so a flat release still moves,
		// at most 20; e.g. dir.y 50 gives 10. Spin opposes sideways drag, scaled by spinRatio and
		// limited to ±0.4.
		_ballDirection.z = Mathf.Clamp( dir.y / 5 , 1.2f, 20);
		_spinPower = Mathf.Clamp( -dir.x * spinRatio , -0.4f, 0.4f);
	}

	public void ResetPosition()
	{
		_isThrown = false;
		this.gameObject.SetActive( true );

		_imgBall.transform.localPosition = _firstPos;
		_imgBall.transform.localScale = Vector3.one;
		_imgShadow.transform.localPosition = _firstShadowPos;
		_imgShadow.transform.localScale = Vector3.one;

		// BowlingSystem lowers the ball's sibling index during a throw so nearer pins draw over
		// it; this restores it to the top.
		this.transform.SetAsLastSibling();
	}


	public void NextBall()
	{
		_curBall = ( _curBall + 1 ) % _spBalls.Length;
		_imgBall.sprite = _spBalls[_curBall];
	}

	public void PrevBall()
	{
		// Adding Length before subtracting keeps the index non-negative when wrapping from 0 to
		// the last sprite.
		_curBall = ( _curBall + _spBalls.Length - 1 ) % _spBalls.Length;
		_imgBall.sprite = _spBalls[_curBall];
	}

	public void UpBounds()
	{
		// Weight stays within 9..16; it is the Mass BowlingSystem uses in collisions.
		_curPounds = Mathf.Clamp( _curPounds + 1, 9, 16 );
		_textPounds.text = _curPounds.ToString();
	}

	public void DownBounds()
	{
		_curPounds = Mathf.Clamp( _curPounds - 1, 9, 16 );
		_textPounds.text = _curPounds.ToString();
	}

	public void OnBeginDrag( PointerEventData eventData )
	{
		BowlingSystem.OnStartDragBall( eventData, this );
	}


	public void OnEndDrag( PointerEventData eventData )
	{
		BowlingSystem.OnEndDragBall( eventData, this );
	}

	public void OnDrag( PointerEventData eventData )
	{
		BowlingSystem.OnDragBall( eventData, this );
	}

}
