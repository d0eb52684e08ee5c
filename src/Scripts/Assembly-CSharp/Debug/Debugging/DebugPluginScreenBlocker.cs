/*
 * Shows a full-screen debug blocker with a title, caption and image while Time.time is below the
 * static ShowUntilTime. ShowUntilTime starts at -1, so the blocker starts hidden. While hidden,
 * each Update clears Caption, Title and Image, so set them together with ShowUntilTime before the
 * next Update.
 */
using UnityEngine;

public class DebugPluginScreenBlocker: MonoBehaviour
{
	public static float ShowUntilTime = -1f;
	public static string Title;
	public static Rect PopoverRect = new Rect(0, 0, 1, 1);
	public static Texture Image;
	public static string Caption;

	
	[SerializeField]
	private GameObject blocker;
	[SerializeField]
	private UITexture imageDisplay;
	[SerializeField]
	private UILabel captionLabel;
	[SerializeField]
	private UILabel titleLabel;

	
	protected virtual void Update()
	{
		bool showing = Time.time < ShowUntilTime;
		if(blocker!=null)
		{
			blocker.EnsureActive(showing);
		}

		if(showing)
		{
			//display data
			RefreshDebugData();
		}
		else
		{
			ClearDebugData();
		}
	}
	
	private void RefreshDebugData()
	{
		captionLabel.text = string.IsNullOrEmpty(Caption) ? string.Empty : Caption;
		titleLabel.text = string.IsNullOrEmpty(Title) ? string.Empty : Title;
		imageDisplay.mainTexture = Image;
		
		if(Image != null)
		{
			// Keeps the image's aspect ratio at the display's current width. Example: a width of
			// 200 and a 400 by 300 image give 200 * 0.75 = 150.
			imageDisplay.height = Mathf.RoundToInt(imageDisplay.width * ((float)Image.height / (float)Image.width));
		}
	}
	
	private void ClearDebugData()
	{
		Caption = string.Empty;
		Title = string.Empty;
		Image = null;
	}
	
}
