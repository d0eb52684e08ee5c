/*
 * Computes the four UV corners that crop, flip and rotate a webcam texture so it displays upright.
 * CalculateCorrectionQuadUVs first asks BuildInitialQuadUVForCameraFeed for a crop rectangle in
 * the texture's own, unrotated space. For cropped usages BuildInitialQuadUVWithAspect centres that
 * rectangle. The result is then flipped vertically if needed, turned clockwise in quarter turns,
 * and finally flipped horizontally if requested. The order matters because each step acts on the
 * corners left by the step before.
 */
using UnityEngine;

public static class CameraFeedCorrectionHelper
{
	public static QuadUV CalculateCorrectionQuadUVs(eClockwiseWebCamRotation zWebCamRotation, bool zSourceVerticallyFlipped, bool zFlipResultHorizontally,
		eCameraFXFeedUsage zFeedUsage, Vector2 zWebCamDimensions)
	{
		int webcamWidth = Mathf.FloorToInt(zWebCamDimensions.x);
		int webcamHeight = Mathf.FloorToInt(zWebCamDimensions.y);

		QuadUV correctionQuadUVs = new QuadUV();

		bool webcamIsSideways = zWebCamRotation == eClockwiseWebCamRotation.NINETY ||
			zWebCamRotation == eClockwiseWebCamRotation.TWO_SEVENTY;

		// The crop is measured against the raw texture dimensions, so a sideways feed has its
		// target aspect swapped inside the builder instead of here.
		correctionQuadUVs = BuildInitialQuadUVForCameraFeed(zFeedUsage, webcamIsSideways, webcamWidth, webcamHeight);

		if(zSourceVerticallyFlipped)
		{
			correctionQuadUVs.FlipVertically();
		}

		// The rotation runs after the source flip and before the optional result flip; swapping
		// these steps would move the corners to different positions.
		switch(zWebCamRotation)
		{
			case eClockwiseWebCamRotation.ZERO:
			default:
				break;
			case eClockwiseWebCamRotation.NINETY:
				correctionQuadUVs.RotateClockwise(1);
				break;
			case eClockwiseWebCamRotation.ONE_EIGHTY:
				correctionQuadUVs.RotateClockwise(2);
				break;
			case eClockwiseWebCamRotation.TWO_SEVENTY:
				correctionQuadUVs.RotateClockwise(3);
				break;
		}

		if(zFlipResultHorizontally)
		{
			correctionQuadUVs.FlipHorizontally();
		}

		return correctionQuadUVs;
	}

	private static QuadUV BuildInitialQuadUVForCameraFeed(eCameraFXFeedUsage zFeedUsage, bool zFeedIsSideways, int zFeedTextureWidth, int zFeedTextureHeight)
	{
		switch(zFeedUsage)
		{
			case eCameraFXFeedUsage.FOUR_THREE_ASPECT:
				// A sideways texture shows its width as the displayed height, so the 3:4 target
				// becomes 4/3 in texture space; an upright feed uses 3/4 directly.
				return BuildInitialQuadUVWithAspect(zFeedIsSideways ? 4.0f / 3.0f : 3.0f / 4.0f, zFeedTextureWidth, zFeedTextureHeight);
			case eCameraFXFeedUsage.FULL_FEED:
				// FULL_FEED and any unlisted usage return a fresh default QuadUV with no crop
				// computed here.
				return new QuadUV();
			case eCameraFXFeedUsage.SQUARE_IN_CENTER:
				return BuildInitialQuadUVWithAspect(1.0f, zFeedTextureWidth, zFeedTextureHeight);
			default:
				return new QuadUV();
				
		}
	}

	private static QuadUV BuildInitialQuadUVWithAspect(float zDesiredAspect, int zFeedTextureWidth, int zFeedTextureHeight)
	{
		QuadUV uv = new QuadUV();

		float lowerX;
		float upperX;
		float upperY;
		float lowerY;

		float texAspect = ((float)zFeedTextureWidth / zFeedTextureHeight);
		// A texture wider than the target keeps full height and trims width. Example: 640x480 at
		// aspect 1.0 gives texAspect 1.333, outputWidth 480, uvWidth 0.75, so x runs from 0.125 to
		// 0.875.
		if( texAspect > zDesiredAspect)
		{
			float outputWidth = zFeedTextureHeight * zDesiredAspect;

			float uvWidth = outputWidth / zFeedTextureWidth;

			lowerX = (0.5f) - (uvWidth * 0.5f);
			upperX = (0.5f) + (uvWidth * 0.5f);
			upperY = 1.0f;
			lowerY = 0.0f;
		}
		else
		{
			// A texture narrower than or equal to the target keeps full width and trims height.
			// Example: 480x640 at aspect 1.0 gives outputHeight 480, uvHeight 0.75, so y runs from
			// 0.125 to 0.875.
			float outputHeight = zFeedTextureWidth / zDesiredAspect;

			float uvHeight = outputHeight / zFeedTextureHeight;

			lowerX = 0.0f;
			upperX = 1.0f;
			upperY = (0.5f) + (uvHeight * 0.5f);
			lowerY = (0.5f) - (uvHeight * 0.5f);

		}

		uv.BottomLeft = new Vector2(lowerX, lowerY);
		uv.BottomRight = new Vector2(upperX, lowerY);
		uv.TopLeft = new Vector2(lowerX, upperY);
		uv.TopRight = new Vector2(upperX, upperY);

		return uv;
	}
}
