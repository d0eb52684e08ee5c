/*
 * Moves the intro slides overlay's current slide index up or down by one, fetching its writable
 * state again on each call, and separately sets a flag in the telemetry state saying the intro has
 * been seen.
 */
using UnityEngine;

public class IntroSlidesOverlayController : GuiOverlayController
{
	private IWritableIntroSlidesOverlayState Writable
	{
		get 
		{ 
			var retrieved = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(eGuiOverlayType.INTRO_SLIDES);
			return retrieved as IWritableIntroSlidesOverlayState;
		}
	}

	public void UpCurrentSlideIndex()
	{
		Writable.CurrentSlideIndex++;
	}

	public void DownCurrentSlideIndex()
	{
		Writable.CurrentSlideIndex--;
	}

	public void RecordIntroHasBeenSeen()
	{
		SingletonMonoBehaviour<StateManager>.Instance.WritableAppTelemetryState.HaveSeenIntro = true;
	}
}
