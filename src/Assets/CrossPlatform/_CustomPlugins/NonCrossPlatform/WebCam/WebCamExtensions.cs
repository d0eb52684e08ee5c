/*
 * Snaps a webcam rotation angle in degrees to a multiple of 90 in the range 0 to 359 and returns
 * the matching clockwise rotation value.
 */
using UnityEngine;
using SwrveUnity;

public static class WebCamHelper
{
	// Public functions

	public static eClockwiseWebCamRotation CalculateSnappedVideoRotation(int zVideoRotationAngle)
	{
		// Dividing by 89.9 keeps exact multiples from truncating too low: 270 gives 3.003, which
		// becomes 3. The cast truncates toward zero, so 100 gives 90 and -45 gives 0.
		int angleIncrements = (int)((float)zVideoRotationAngle / 89.9f);

		int snappedAngle = angleIncrements * 90;
		while(snappedAngle < 0)
		{
			snappedAngle += 360;
		}

		while(snappedAngle >= 360)
		{
			snappedAngle -= 360;
		}

		switch (snappedAngle)
		{
			default:
			case 0:
			return eClockwiseWebCamRotation.ZERO;

			case 90:
			return eClockwiseWebCamRotation.NINETY;

			case 180:
			return eClockwiseWebCamRotation.ONE_EIGHTY;
			
			case 270:
			return eClockwiseWebCamRotation.TWO_SEVENTY;
		}
	}
}
