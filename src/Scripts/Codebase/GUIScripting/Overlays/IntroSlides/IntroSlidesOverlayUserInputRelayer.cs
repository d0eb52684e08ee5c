/*
 * Relays the intro scroll view's events as user input. Index changes pass through unchanged, and
 * the end of the slide show becomes an IntroSlidesOverlayEndSlideShowEventArgs.
 */
using System;

[Serializable]
public class IntroSlidesOverlayDeviceSpecifcUserInputs
{
}

[Serializable]
public class IntroSlidesOverlaySharedUserInputs
{
	[UnityEngine.SerializeField]
	public IntroSlidesOverlayScrollView scrollView;
}

public class IntroSlidesOverlayUserInputRelayer : GuiUserInputRelayer<IntroSlidesOverlayDeviceSpecifcUserInputs, IntroSlidesOverlaySharedUserInputs>
{
	void Awake()
	{
		RegisterHandlers();
	}

	private void RegisterHandlers()
	{
		var sharedInputs = SharedInputs;
		sharedInputs.scrollView.EndSlideShow.RegisterListener(HandleEndSlideShowTriggered);
		// Trigger is registered directly because the scroll view's args already derive from the
		// intro input event type.
		sharedInputs.scrollView.ChangedIndexEvent.RegisterListener(userInputEvent.Trigger);
	}

	private void HandleEndSlideShowTriggered()
	{
		userInputEvent.Trigger(new IntroSlidesOverlayEndSlideShowEventArgs());
	}
}
