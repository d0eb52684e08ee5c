/*
 * Holds two materials: the drawing image material's texture is set or read directly, while the
 * canvas material's texture is cropped to a central strip and copied into a new RGB texture.
 */
using UnityEngine;

public class WebCamDrawingImage : SingletonMonoBehaviour<WebCamDrawingImage>
{
	// Private member variables
	
	[SerializeField] private Material drawingImageMaterial;
	[SerializeField] private Material drawingCanvasMaterial;
	
	// Public functions
	
	public void SetDrawingImageToMaterial(Texture2D zTexture)
	{
		drawingImageMaterial.mainTexture = zTexture;
	}	
	
	public Texture GetDrawingImageUnformatted()
	{
		return drawingImageMaterial.mainTexture;
	}

	public Texture2D GetDrawingCanvasImageFromMaterial()
	{
		return GetImageFromMaterial(drawingCanvasMaterial.mainTexture);
	}

	public Texture2D GetDrawingImageFromMaterial()
	{
		// Gives null when the main texture is not a Texture2D, such as a RenderTexture.
		var drawingImage = GetDrawingImageUnformatted() as Texture2D;
		return drawingImage;
	}
	
	// Private functions
	
	private Texture2D GetImageFromMaterial(Texture renderTexture)
	{
		var width = renderTexture.width;
		var height = renderTexture.height;

		var drawingVisibleProportion = 0.75f;
		// The crop width comes from the height: a source 1024 pixels high gives an image 768 wide.
		int croppedWidth = Mathf.FloorToInt(height * drawingVisibleProportion);
		
		Texture2D image = TextureHelper.CreateTexture2DWithDefaultSettings(croppedWidth, height, TextureFormat.RGB24, false, false);			

		// ReadPixels copies from whichever render texture is active, so the canvas must be made
		// active before reading.
		RenderTexture.active = renderTexture as RenderTexture;
		
		float projectionWidth = 1.0f - drawingVisibleProportion;
		float projectionBorder = (projectionWidth)/2.0f;
		
		// The offset comes from the width: for a 1024x1024 source the border is 0.125, so reading
		// starts at x 128 and covers 768 columns, the centre strip.
		int xOffset = Mathf.FloorToInt(width * projectionBorder);
		image.ReadPixels(new Rect(xOffset, 0, croppedWidth, height), 0, 0);
		image.Apply();
	
		return image;
	}
}
