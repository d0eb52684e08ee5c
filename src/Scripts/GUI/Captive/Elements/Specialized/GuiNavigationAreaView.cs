using UnityEngine;

/// <summary>
/// View for the area of screen at the top covering back button and screen title etc.
/// </summary>
public class GuiNavigationAreaView : MonoBehaviour
{
	[SerializeField]
	private GameObject backButtonOwner = null;

	/// <summary>
	/// Null until the first refresh, so the first RefreshView always applies a mode.
	/// </summary>
	private eGuiNavigationAreaMode? displayedMode = null;


	public void BeforeFirstRefresh()
	{
	}

	public void RefreshView(eGuiNavigationAreaMode zNewMode)
	{
		if(!displayedMode.HasValue || displayedMode.Value != zNewMode)
		{
			this.DisplayMode(zNewMode);
		}
	}

	private void DisplayMode(eGuiNavigationAreaMode zNewMode)
	{
		// Modes not listed leave the back button as it is but are still recorded as displayed.
		switch(zNewMode)
		{
			case eGuiNavigationAreaMode.SHOWING_NOTHING:

				backButtonOwner.SetActive(false);
				
				break;
				
			case eGuiNavigationAreaMode.SHOWING_BACK_BUTTON:
				
				backButtonOwner.SetActive(true);
				
				break;
		}
		
		this.displayedMode = zNewMode;
	}
}
