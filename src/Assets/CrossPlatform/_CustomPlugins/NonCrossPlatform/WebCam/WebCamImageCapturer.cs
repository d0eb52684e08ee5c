/*
 * Copies the current camera-feed render texture into a caller's texture, resizing it to match, and
 * can keep a second timestamped copy for debugging.
 */
using UnityEngine;
using SwrveUnity.Helpers;

public class WebCamImageCapturer : SingletonMonoBehaviour<WebCamImageCapturer>
{	
	// Private member variables
	[SerializeField] private RenderTexture cameraFeedRenTex;
	
	[SerializeField] private bool debugShowCapturedImage = false;
	
	private float timeOfLastCapturedImage = 0.0f;
	
	private float TimeOfLastCap { get { return timeOfLastCapturedImage; } }
	
	private Texture2D lastCapturedImage;
		
	// Public functions
	
	public void CaptureImage(Texture2D zDestinationTexture)
	{
		// Does nothing if either texture is missing, leaving the destination untouched.
		if(cameraFeedRenTex == null  || zDestinationTexture == null)
		{
			return;
		}

		int width = cameraFeedRenTex.width;
		int height = cameraFeedRenTex.height;
		
		// The previously active render target is saved here and restored at the end, so rendering
		// set up elsewhere is not disturbed.
		RenderTexture oldActiveRenderTexture = RenderTexture.active;
		RenderTexture.active = cameraFeedRenTex;

        // Resizes the caller's texture, so its size always ends up matching the feed resolution.
        zDestinationTexture.Resize(width, height);
		zDestinationTexture.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		zDestinationTexture.Apply();
		
		// Keeps a copy of the captured image for debugging.
		if(debugShowCapturedImage)
		{
			if (lastCapturedImage == null)
			{
                lastCapturedImage = TextureHelper.CreateTexture2DWithDefaultSettings(width, height, TextureFormat.ARGB32, false, false);
			}
			else 
			{
                lastCapturedImage.Resize(width, height);
			}
			// Reads again from the still-active feed rather than from the destination, so both
			// copies hold the same frame.
			lastCapturedImage.ReadPixels(new Rect(0, 0, width, height), 0, 0);
			lastCapturedImage.Apply();

			timeOfLastCapturedImage = Time.time;
		}
		
		RenderTexture.active = oldActiveRenderTexture;
	}
}
