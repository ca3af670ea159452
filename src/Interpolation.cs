using UnityEngine;

public static class Interpolation
{
	/// <summary>
	/// Seeded from the millisecond part of the clock, so only 1000 different sequences exist.
	/// </summary>
	private static FastRandom rand = new FastRandom(System.DateTime.Now.Millisecond);

	/// <summary>
	/// Exponential approach: each frame closes speed*dt/timeScale of the gap, e.g. 5 * 0.02 = 10%,
	/// and snaps once within err. A fraction above 1 overshoots.
	/// </summary>
	public static float MoveTowards(float current, float target, float speed, float err)
	{
		current += (target - current) * Time.deltaTime / Time.timeScale * speed;

		if (Mathf.Abs(current - target) < err)
		{
			current = target;
		}

		return current;
	}

	/// <summary>
	/// Same, but speed is the fraction of the gap closed per call.
	/// </summary>
	public static float MoveTowardsNoTimeScale(float current, float target, float speed, float err)
	{
		current += (target - current) * speed;

		if (Mathf.Abs(current - target) < err)
		{
			current = target;
		}

		return current;
	}

	public static Color MoveTowards(Color origin, Color target, float speed, float err)
	{
		Vector4 v = MoveTowards(new Vector4(origin.r, origin.g, origin.b, origin.a), new Vector4(target.r, target.g, target.b, target.a), speed, err);
		return new Color(v.x, v.y, v.z, v.w);
	}

	/// <summary>
	/// Multiplies by 1000 and truncates: 1.2345 gives 1234.
	/// </summary>
	public static int SecondsToMilliseconds(float TotalTime)
	{
		return (int)(TotalTime * 1000);
	}

	/// <summary>
	/// Input is in seconds: 75.5 gives "01:15:50". Hours are dropped, so minutes stay 0 to 59.
	/// </summary>
	public static string SecondsToFormattedString(float totalSeconds)
	{
		int totalMs = (int)(totalSeconds * 1000);
		int minutes = totalMs % 3600000 / 60000;
		int seconds = totalMs % 3600000 % 60000 / 1000;
		// Fraction is truncated, not rounded: 0.999 gives 99.
		int hundredths = (int)((totalSeconds - (int)totalSeconds) * 100);

		string min = minutes.ToString();
		if (min.Length == 1)
			min = "0" + min;

		string sec = seconds.ToString();
		if (sec.Length == 1)
			sec = "0" + sec;

		string hun = hundredths.ToString();
		if (hun.Length == 1)
			hun = "0" + hun;

		return min + ":" + sec + ":" + hun;
	}

	/// <summary>
	/// Aiming err past the target lets the approach actually cross it; a step that ends farther
	/// away than it began snaps to target.
	/// </summary>
	public static Vector4 MoveTowards(Vector4 origin, Vector4 target, float speed, float err)
	{
		Vector4 extra = target - origin;
		extra.Normalize();
		extra *= err;

		float prevDistance = (origin - target).magnitude;

		origin += (target + extra - origin) * Time.deltaTime / Time.timeScale * speed;

		float newDistance = (origin - target).magnitude;

		// Make sure we don't go towards the opposite way.
		if (prevDistance < newDistance)
		{
			origin = target;
		}

		return origin;
	}

	public static Vector3 MoveTowards(Vector3 origin, Vector3 target, float speed, float err)
	{
		Vector3 extra = target - origin;
		extra.Normalize();
		extra *= err;

		float prevDistance = (origin - target).magnitude;

		origin += (target + extra - origin) * Time.deltaTime / Time.timeScale * speed;

		float newDistance = (origin - target).magnitude;

		// Make sure we don't go towards the opposite way.
		if (prevDistance < newDistance)
		{
			origin = target;
		}

		return origin;
	}

	public static Vector3 MoveTowardsNoTimeScale(Vector3 origin, Vector3 target, float speed, float err)
	{
		Vector3 extra = target - origin;
		extra.Normalize();
		extra *= err;

		float prevDistance = (origin - target).magnitude;

		origin += (target + extra - origin) * speed;

		float newDistance = (origin - target).magnitude;

		// Make sure we don't go towards the opposite way.
		if (prevDistance < newDistance)
		{
			origin = target;
		}
		
		return origin;
	}
	
	/// <summary>
	/// Constant speed in units per real second; snaps to target when within one step.
	/// </summary>
	public static Vector3 LinearMoveTowards(Vector3 origin, Vector3 target, float speed)
	{
		float s = Time.deltaTime / Time.timeScale * speed;
		
		if (origin == target)
			return target;
		
		Vector3 prevOrigin = origin;
		Vector3 dir = target - origin;
		dir.Normalize();
		dir *= s;
		
		origin += dir;
		
		// Make sure we don't overshoot
		if ((target - origin).magnitude < s)
		{
			origin = target;
		}
		
		// Make sure we don't go towards the opposite way.
		if ( (prevOrigin - target).magnitude < (origin - target).magnitude )
		{
			origin = target;
		}
		
		
		return origin;
	}

	public static Vector3 LinearMoveTowardsNoTimeScale(Vector3 origin, Vector3 target, float speed)
	{
		if (origin == target)
			return target;
		
		Vector3 prevOrigin = origin;
		Vector3 dir = target - origin;
		dir.Normalize();
		dir *= speed;
		
		origin += dir;
		
		// Make sure we don't overshoot
		if ((target - origin).magnitude < speed)
		{
			origin = target;
		}
		
		// Make sure we don't go towards the opposite way.
		if ( (prevOrigin - target).magnitude < (origin - target).magnitude )
		{
			origin = target;
		}
		
		
		return origin;
	}

	/// <summary>
	/// Moves by speed per call toward target and never passes it.
	/// </summary>
	public static float LinearMoveTowardsNoTimeScale(float origin, float target, float speed)
	{
		float speedToUse = speed;
		
		if(origin > target)
			speedToUse *= -1;
		
		origin += speedToUse;
						
		if(origin > target && speedToUse > 0)
			return target;
		if(origin < target && speedToUse < 0)
			return target;

		return origin;
	}
		
	
	/// <summary>
	/// Speed is per real second: speed 1 from 0.2 over a 0.1 s frame at timeScale 1 gives 0.3.
	/// </summary>
	public static float LinearMoveTowards(float origin, float target, float speed)
	{
		float speedToUse = speed;
		
		if(origin > target)
			speedToUse *= -1;
		
		speedToUse *= Time.deltaTime / Time.timeScale;
		
		origin += speedToUse;
						
		if(origin > target && speedToUse > 0)
			return target;
		if(origin < target && speedToUse < 0)
			return target;

		return origin;
	}

	/// <summary>
	/// mu is not clamped; values outside 0 to 1 extrapolate.
	/// </summary>
	public static double LinearInterpolate( double y1, double y2, double mu) {
       return(y1*(1-mu)+y2*mu);
    }

	public static Vector3 LinearInterpolate(Vector3 a, Vector3 b, float mu)
	{
		return new Vector3(
			LinearInterpolate(a.x, b.x, mu),
			LinearInterpolate(a.y, b.y, mu),
			LinearInterpolate(a.z, b.z, mu)
			);
	}

	public static float LinearInterpolate( float y1, float y2, float mu)
	{
		// Endpoints come back exactly at mu 0 and 1, free of rounding.
		if (mu == 0)
						return y1;
		if (mu == 1)
						return y2;

		return(y1*(1 - mu) + y2*mu);
	}

	/// <summary>
	/// Upper bound is exclusive: (1, 5) returns 1 to 4.
	/// </summary>
	public static int RandomIntInRange(int min, int max)
	{
		return rand.Next(min, max);
	}
	
	/// <summary>
	/// max is exclusive, since NextDouble stays below 1.
	/// </summary>
	public static float RandomFloatInRange(float min, float max)
	{
		return (float)rand.NextDouble() * (max - min) + min;
	}

	public static float RoundToNearest(float Val, float Nearest)
	{
		// Mathf.Round sends halves to the even integer: 7.5 to nearest 5 gives 10, and 12.5 also
		// gives 10.
		return (int)Mathf.Round(Val/Nearest)*Nearest;
	}

	public static float RoundToSignificance(float number, float significance)
	{
		return Mathf.Round(number / significance) * significance;
	}

	#region Fast Random 

	/// <summary>
	/// Xorshift generator with 128 bits of state; every draw advances it one step.
	/// </summary>
	public class FastRandom
	{
		/// <summary>
		/// 1/2^31 and 1/2^32 scale 31- and 32-bit values into [0, 1).
		/// </summary>
		private const double REAL_UNIT_INT = 1.0/(System.Int32.MaxValue+1.0);
		private const double REAL_UNIT_UINT = 1.0/(System.UInt32.MaxValue+1.0);
		private const uint Y = 842502087;
		private const uint Z = 3579807591;
		private const uint W = 273326509;
		
		private uint x;
		private uint y;
		private uint z;
		private uint w;
		
		private uint bitBuffer;
		private uint bitMask = 1;
		
		public FastRandom(int seed)
		{
			Reinitialise(seed);
		}
		
		public void Reinitialise(int seed)
		{
			// The only stipulation stated for the xorshift RNG is that at least one of
			// the seeds x,y,z,w is non-zero. We fulfill that requirement by only allowing
			// resetting of the x seed
			this.x = (uint)seed; this.y=Y; this.z=Z; this.w=W;
		}
		
		public int Next()
		{
			// Here we deal with positive integers only to keep true to the API
			uint t = (x ^ (x << 11));
			x = y; y = z; z = w;
			
			w = (w ^ (w >> 19)) ^ (t ^ (t >> 8));
			
			uint result = w & 0x7FFFFFFF; // Remove the sign in the most efficient way
			// Rejecting int.MaxValue keeps results in [0, int.MaxValue).
			if(result == 0x7FFFFFFF)
				return Next();
			else
				return (int)result;
		}
		
		/// <summary>
		/// Returns a Next, bounded >= 0 and less than upperBound
		/// </summary>
		/// <param name="upperBound"></param>
		/// <returns></returns>
		public int Next(int upperBound)
		{
			uint t = (x ^ (x << 11));
			x = y; y = z; z = w;
			
			// The 31-bit draw times 1/2^31 is below 1, so results run from 0 to upperBound - 1 for
			// a positive bound.
			return (int)(REAL_UNIT_INT * (int)(0x7FFFFFFF & (w = (w ^ (w >> 19)) ^ (t ^ (t >> 8)))) * upperBound);
		}
		
		/// <summary>
		/// Return a next bounded by lower bound >= LowerBound and < UpperBound
		/// </summary>
		/// <param name="lowerBound"></param>
		/// <param name="upperBound"></param>
		/// <returns></returns>
		public int Next(int lowerBound, int upperBound)
		{
			uint t = (x ^ (x << 11));
			x = y; y = z; z = w;
			
			unchecked
			{		
				int range = upperBound - lowerBound;
				if(range < 0)
				{	// If range is <0 then an overflow has occured and must resort to using long integer arithmetic instead (slower)
					// We also must use all 32 bits of precision, instead of the normal 31, which again is slower.	
					return lowerBound + (int)(REAL_UNIT_UINT * (double)(w = (w ^ (w >> 19)) ^ (t ^ (t >> 8))) * (upperBound - (long)lowerBound));
				}
		
			// 31 bits of precision will suffice if range<=int.MaxValue. This allows us to cast to an int and gain
			// a little more performance.
			return lowerBound + (int)(REAL_UNIT_INT * (double)(int)(0x7FFFFFFF & (w = (w ^ (w >> 19)) ^ (t ^ (t >> 8)))) * range);
			}
		}
		
		/// <summary>
		/// The next double value, bounded 0.0 <= val < 1.0
		/// </summary>
		/// <returns></returns>
		public double NextDouble()
		{
			uint t = (x ^ (x << 11));
			x = y; y = z; z = w;
			
			return REAL_UNIT_INT * (int)(0x7FFFFFFF & (w = (w ^ (w >> 19)) ^ (t ^ (t >> 8))));
		}
		
		public void NextBytes( byte[] buffer)
		{
			uint lx = this.x, ly = this.y, lz=this.z, lw=this.w;
			uint t;
			
			unchecked
			{
				// Buffer length aligned at 4 bytes: fastest path
				int bi = 0;
				// Four bytes per state step while four remain; 1 to 3 leftover bytes take one more
				// step. An empty buffer leaves the state untouched.
				while(bi < buffer.Length-3)
				{
					t = (lx ^ (lx << 11));
					lx = ly; ly = lz; lz = lw;
					
					buffer[bi++] = (byte)(lw = (lw ^ (lw >> 19)) ^ (t ^ (t >> 8)));
					buffer[bi++] = (byte)(lw >> 8);
					buffer[bi++] = (byte)(lw >> 16);
					buffer[bi++] = (byte)(lw >> 24);
				}
				
				if(bi < buffer.Length)
				{
					t = (lx ^ (lx << 11));
					lx = ly; ly = lz; lz = lw;
					
					buffer[bi++] = (byte)(lw = (lw ^ (lw >> 19)) ^ (t ^ (t >> 8)));
					
					if(bi < buffer.Length)
					{
						buffer[bi++] = (byte)(lw >> 8);
						
						if(bi < buffer.Length)
						{
							buffer[bi++] = (byte)(lw >> 16);
							
							if(bi < buffer.Length)
							{
								buffer[bi] = (byte)(lw >> 24);
							}
						}
					}
				}
			}
			
			this.x = lx; this.y=ly; this.z = lz; this.w=lw;
		}
		
		public uint NextUInt()
		{
			uint t = (x ^ (x << 11));
			x = y; y = z; z = w;
			
			// Full 32 bits, zero and uint.MaxValue included.
			return w = (w ^ (w >> 19)) ^ (t ^ (t >> 8));
		}
		
		/// <summary>
		/// Generates a random non-negative integer value
		/// </summary>
		/// <returns></returns>
		public int NextInt()
		{
			uint t = (x ^ (x << 11));
			x = y; y = z; z = w;
			
			// Unlike Next(), int.MaxValue can be returned.
			return (int)(0x7FFFFFFF & (w = (w ^ (w >> 19)) ^ (t ^ (t >> 8))));
		}
		
		/// <summary>
		/// Generates a random boolean value
		/// </summary>
		/// <returns></returns>
		public bool NextBool()
		{
			// One draw feeds 32 calls: the mask walks from bit 31 down to bit 0, then the next
			// call refills. True means the bit is clear.
			if(bitMask == 1) // Bit mask initialises as 1, then (on first extract) is shifted once to the right with first bit dropped.
			{
				uint t = (x ^ (x << 11));
				x = y; y = z; z = w;
				
				bitBuffer = w = (w ^ (w >> 19)) ^ (t ^ (t >> 8));
				bitMask = 0x80000000;
				return ((bitBuffer & bitMask) == 0);
			}
			else
			{
				return ((bitBuffer & (bitMask >>= 1)) == 0);
			}
		}
	}
	#endregion
}
