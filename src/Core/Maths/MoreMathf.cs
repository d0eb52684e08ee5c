using UnityEngine;

/// <summary>
/// Helpers for interpolation and for a curve that closes half the remaining gap each iteration.
/// </summary>
public static class MoreMathf
{
	// Determines to what extent the calculation for the next position should be influenced by the existing position (0 = only old pos)
	private const float RLC_ITERATION_LERP_STRENGTH = 0.5f;

	//How close is "close enough" to be considered equilibrium?
	private const float RLC_VALUE_TO_CONSIDER_ZERO = 0.001f;

    public static float Lerp(float from, float to, float t, bool allowOverflow)
    {
        if (allowOverflow)
        {
            return UnclampedLerp(from, to, t);
        }
        else
        {
            return Mathf.Lerp(from, to, t);
        }
    }

    public static float InverseLerp(float from, float to, float value, bool allowOverflow)
    {
        if (allowOverflow)
        {
            return UnclampedInverseLerp(from, to, value);
        }
        else
        {
            return Mathf.InverseLerp(from, to, value);
        }
    }

    public static float UnclampedLerp(float from, float to, float t)
    {
        return from + t * (to - from);
    }

    /// <summary>
    /// Unlike Mathf.InverseLerp, the result is not clamped: from 0 to 10, value 15 gives 1.5.
    /// </summary>
    public static float UnclampedInverseLerp(float from, float to, float value)
    {
        // Equal ends would divide by zero, so 0 is returned instead.
        if (to == from)
        {
            return 0.0f;
        }
        else
        {
            return (value - from) / (to - from);
        }
    }

    /// <summary>
    /// Maps sine from [-1, 1] to [0, 1]: sin = -1 gives 0, sin = 0 gives 0.5.
    /// </summary>
    public static float NormalisedSin(float zValue)
    {
        float sin = Mathf.Sin(zValue);

        sin += 1;
        sin /= 2;

        return sin;
    }

    public static float NormalisedCos(float zValue)
    {
        float cos = Mathf.Cos(zValue);

        cos += 1;
        cos /= 2;

        return cos;
    }

	/// <summary>
	/// Finds where currentValue sits on the curve, moves on by timeStep/totalDuration and clamps to
	/// [0, 1]. For example, timeStep 0.1 and duration 2 advance t by 0.05.
	/// </summary>
	public static float GetNextValueOnTimedRepeatedLerpCurve(float timeStep, float from, float to, float currentValue, float totalDuration)
    {
		float currentDelta = InverseRepeatedLerpCurve(from, to, currentValue);
		float nextDelta = Mathf.Clamp01(currentDelta + timeStep/totalDuration);
		float result = RepeatedLerpCurve(from, to, nextDelta);

		return result;
    }

	/// <summary>
	/// Inverse of RepeatedLerpCurve, so a value read back maps to the same t.
	/// </summary>
	public static float InverseRepeatedLerpCurve(float from, float to, float value)
    {
		//How many iterations until the value will be close enough to zero to be considered flat?
		float numItersUntilEquil = Mathf.Log(RLC_VALUE_TO_CONSIDER_ZERO, 1 - RLC_ITERATION_LERP_STRENGTH);
		float result;

		// Values outside the range snap to whichever end they lie past, so that end's t is
		// returned whatever the direction.
		if (value <= Mathf.Min(from, to))
        {
			result = from < to ? 0 : 1;
		}
		else if(value >= Mathf.Max(from, to))
        {
			result = from < to ? 1 : 0;
		}
		else
        {
			float lerpRat = InverseLerp(from, to, value, false);
			float exponent = Mathf.Log(1 - lerpRat, 1 - RLC_ITERATION_LERP_STRENGTH);

			// Dividing by the iteration count scales the exponent back to t in [0, 1].
			result = exponent / numItersUntilEquil;
		}

		return result;
    }

	public static float RepeatedLerpCurve(float from, float to, float t)
    {
		float result;

		// Returns exactly 'to' at t >= 1, because the formula alone stops at 0.999 there.
		if(t >= 1)
        {
			result = to;
        }
		else if(t <= 0)
        {
			result = from;
        }
		else
        {
			//How many iterations until the value will be close enough to zero to be considered flat?
			float numItersUntilEquil = Mathf.Log(RLC_VALUE_TO_CONSIDER_ZERO, 1 - RLC_ITERATION_LERP_STRENGTH);

			// For t = 0.5 the exponent is about 4.98, so lerpRat = 1 - 0.5^4.98, about 0.968.
			float expoonent = t * numItersUntilEquil;
			float lerpRat = 1 - Mathf.Pow(1 - RLC_ITERATION_LERP_STRENGTH, expoonent);

			result = Lerp(from, to, lerpRat, false);
		}

		return result;
    }
}
