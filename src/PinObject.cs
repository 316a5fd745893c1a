using UnityEngine;

/// <summary>
/// One pin on the lane, in Ball's lane units. A knocked pin slides with the velocity BowlingSystem
/// gives it, knocking others, until it leaves the lane or its short fall is over.
/// </summary>
public class PinObject : MonoBehaviour
{
	/// <summary>
	/// A fallen pin is taken off the lane after this many seconds.
	/// </summary>
	private const float FALL_TIME = 0.5f;
	/// <summary>
	/// Weight in pounds, the unit of the ball's Mass.
	/// </summary>
	private const float PIN_POUNDS = 3.5f;

	public Vector3 _realPosition;
	public bool _isDown;

	private Vector3 _firstPosition;
	private Vector3 _velocity;
	private float _fallTime;

	public bool IsDown
	{
		get
		{
			return _isDown;
		}
	}

	/// <summary>
	/// A pin that is no longer present is hidden with its image.
	/// </summary>
	public bool IsExist
	{
		get
		{
			return gameObject.activeSelf;
		}
		set
		{
			gameObject.SetActive( value );
		}
	}

	public float Mass
	{
		get
		{
			return PIN_POUNDS;
		}
	}

	public Vector3 Velocity
	{
		get
		{
			return _velocity;
		}
		set
		{
			_velocity = value;
		}
	}

	void Awake()
	{
		_firstPosition = _realPosition;
	}

	void FixedUpdate()
	{
		if ( !_isDown )
		{
			return;
		}

		float t = Time.fixedDeltaTime;
		_realPosition += _velocity * t;
		_fallTime += t;
		// Off the sides or past the pins' end, or down long enough: the pin is gone.
		if ( Mathf.Abs( _realPosition.x ) > 1 || _realPosition.z > 20 || _fallTime > FALL_TIME )
		{
			IsExist = false;
		}
	}

	/// <summary>
	/// Knocks the pin down. BowlingSystem then gives it a velocity headed away from the hitter.
	/// </summary>
	public void HitBall( Vector3 hitterPosition )
	{
		_isDown = true;
	}

	public void ResetPin()
	{
		_isDown = false;
		_realPosition = _firstPosition;
		_velocity = Vector3.zero;
		_fallTime = 0;
		IsExist = true;
	}
}
