using UnityEngine;

/// <summary>
/// Allows us to intelligently position/animate GUI elements when the keyboard is open eg. to move out of the panel's way
/// </summary>
public class GuiKeyboardTrackingWidget : MonoBehaviour
{
	[SerializeField]
	private int verticalOffset;

	// Keyboard tracking is not supported
	public bool Supported
	{
		get
		{
			// Always false, even when PixelHeight would report a keyboard.
			return false;
		}
	}

	// Proportion of the screen height taken up by the keyboard
	public float ScreenHeightAsProportion()
	{
		int pixelHeight = PixelHeight();
		return (float)pixelHeight / (float)Screen.height;
	}

	// Converts proportion of screen height to blocked by keyboard, to number of pixels that height represents in eg. NGUI's mobile UI space
	public int ScreenHeightInPixels()
	{
		float proportionOfScreen = ScreenHeightAsProportion();
		// Scales to a 2048-pixel reference height: a keyboard covering a quarter of the screen
		// gives 512.
		int heightInPixels = Mathf.RoundToInt(proportionOfScreen * 2048f);

		return heightInPixels;
	}

	// Returns height taken up by keyboard-top info-input bar thing, in actual Unity screen pixels
	private int PixelHeight()
	{
		Rect keyboardScreenRect = TouchScreenKeyboard.area;
		if (keyboardScreenRect.height <= 0)
		{
			// Platforms which don't support keyboards will have zero height returned, so exit early as there's no need for further calcs
			return 0;
		}

		return Mathf.RoundToInt(keyboardScreenRect.height);
	}
}
