/*
 * Drives the intro slideshow overlay. Ending the show closes the overlay, tells the slideshow to
 * close and requests a console disconnect. The next and previous buttons step the slide and play a
 * change-slide sound.
 */
using System;
using UnityEngine;

public class IntroSlidesOverlayInputHandler : InputHandler
{
	/// <summary>
	/// This is the slide count that the NEXT branch compares CurrentSlideIndex against when
	/// deciding whether to play the change sound.
	/// </summary>
	private const int NUM_INTRO_SLIDES = 3;

	public IntroSlidesOverlayInputHandler()
	{
	}

	public void HandleEvent(IntroSlidesOverlayEndSlideShowEventArgs zE)
	{
		base.SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.INTRO_SLIDES));
		base.SystemInterface.ProcessRequest(new IntroSlidesOverlayRequest(IntroSlidesOverlayRequest.eType.CLOSE));
		base.SystemInterface.ProcessRequest(new ConsoleConnectivityDisconnectRequest(true));
	}

	public void HandleEvent(IntroSlidesOverlayButtonClickedEventArgs zE)
	{
		switch (zE.Type)
		{
		case IntroSlidesOverlayButtonClickedEventArgs.eType.NEXT:
		{
			base.SystemInterface.ProcessRequest(new IntroSlidesOverlayRequest(IntroSlidesOverlayRequest.eType.NEXT));
			// The sound plays only while CurrentSlideIndex is below 3. For example, it plays at
			// index 2 but not at index 3.
			IntroSlidesOverlayState introSlidesOverlayState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(eGuiOverlayType.INTRO_SLIDES) as IntroSlidesOverlayState;
			if (introSlidesOverlayState.CurrentSlideIndex < NUM_INTRO_SLIDES)
			{
				base.SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.INTRO_SLIDES_CHANGE_SLIDE, 0f, 0f));
			}
			break;
		}
		case IntroSlidesOverlayButtonClickedEventArgs.eType.PREVIOUS:
			// Going back always plays the change sound, with no index check.
			base.SystemInterface.ProcessRequest(new IntroSlidesOverlayRequest(IntroSlidesOverlayRequest.eType.PREVIOUS));
			base.SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.INTRO_SLIDES_CHANGE_SLIDE, 0f, 0f));
			break;
		}
	}
}
