// Stands in for the Unity engine's math types, with real values.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3( float x, float y, float z )
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero
		{
			get { return new Vector3( 0, 0, 0 ); }
		}

		public static Vector3 one
		{
			get { return new Vector3( 1, 1, 1 ); }
		}

		public float magnitude
		{
			get { return (float)Math.Sqrt( Dot( this, this ) ); }
		}

		/// <summary>
		/// The same direction with length 1; a zero vector stays zero.
		/// </summary>
		public Vector3 normalized
		{
			// Here any nonzero length is divided through, while Unity's normalized gives zero for
			// lengths of 1e-5 and below.
			get
			{
				float length = magnitude;
				return length > 0 ? this / length : zero;
			}
		}

		public static float Dot( Vector3 a, Vector3 b )
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 Scale( Vector3 a, Vector3 b )
		{
			return new Vector3( a.x * b.x, a.y * b.y, a.z * b.z );
		}

		public static Vector3 Lerp( Vector3 a, Vector3 b, float t )
		{
			return a + ( b - a ) * Mathf.Clamp01( t );
		}

		public static Vector3 operator +( Vector3 a, Vector3 b )
		{
			return new Vector3( a.x + b.x, a.y + b.y, a.z + b.z );
		}

		public static Vector3 operator -( Vector3 a, Vector3 b )
		{
			return new Vector3( a.x - b.x, a.y - b.y, a.z - b.z );
		}

		public static Vector3 operator -( Vector3 a )
		{
			return new Vector3( -a.x, -a.y, -a.z );
		}

		public static Vector3 operator *( Vector3 a, float d )
		{
			return new Vector3( a.x * d, a.y * d, a.z * d );
		}

		public static Vector3 operator /( Vector3 a, float d )
		{
			return new Vector3( a.x / d, a.y / d, a.z / d );
		}
	}

	public static class Mathf
	{
		public static float Clamp( float value, float min, float max )
		{
			return Math.Min( Math.Max( value, min ), max );
		}

		public static int Clamp( int value, int min, int max )
		{
			return Math.Min( Math.Max( value, min ), max );
		}

		public static float Clamp01( float value )
		{
			return Clamp( value, 0, 1 );
		}

		public static float Lerp( float a, float b, float t )
		{
			return a + ( b - a ) * Clamp01( t );
		}

		public static float Pow( float f, float p )
		{
			return (float)Math.Pow( f, p );
		}

		public static float Abs( float f )
		{
			return Math.Abs( f );
		}
	}

	/// <summary>
	/// Only the scale and offset that parents without rotation give.
	/// </summary>
	public struct Matrix4x4
	{
		public Vector3 scale;
		public Vector3 offset;

		public Matrix4x4( Vector3 scale, Vector3 offset )
		{
			this.scale = scale;
			this.offset = offset;
		}

		public Vector3 MultiplyPoint( Vector3 point )
		{
			return Vector3.Scale( point, scale ) + offset;
		}
	}

	public struct Color
	{
		/// <summary>
		/// Only alpha is kept here; Unity's Color also has r, g and b.
		/// </summary>
		public float a;
	}

	public struct Keyframe
	{
		public float time;
		public float value;
		public float inTangent;
		public float outTangent;

		public Keyframe( float time, float value, float inTangent, float outTangent )
		{
			this.time = time;
			this.value = value;
			this.inTangent = inTangent;
			this.outTangent = outTangent;
		}
	}

	public class AnimationCurve
	{
		private Keyframe[] _keys;

		public AnimationCurve( params Keyframe[] keys )
		{
			_keys = keys;
		}

		/// <summary>
		/// Cubic Hermite between the two keys around time, from their values and tangents; before
		/// the first key or after the last the curve holds that key's value.
		/// </summary>
		public float Evaluate( float time )
		{
			if ( time <= _keys[0].time )
			{
				return _keys[0].value;
			}
			for ( int i = 1; i < _keys.Length; i++ )
			{
				Keyframe k0 = _keys[i - 1];
				Keyframe k1 = _keys[i];
				if ( time <= k1.time )
				{
					float span = k1.time - k0.time;
					float s = ( time - k0.time ) / span;
					float s2 = s * s;
					float s3 = s2 * s;
					return ( 2 * s3 - 3 * s2 + 1 ) * k0.value + ( s3 - 2 * s2 + s ) * span * k0.outTangent
						+ ( -2 * s3 + 3 * s2 ) * k1.value + ( s3 - s2 ) * span * k1.inTangent;
				}
			}
			return _keys[_keys.Length - 1].value;
		}
	}
}
