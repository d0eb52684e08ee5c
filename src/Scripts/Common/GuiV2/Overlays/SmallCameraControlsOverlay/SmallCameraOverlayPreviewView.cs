/*
 * Drives the sliding polaroid preview for the small camera overlay. BeforeFirstRefresh chooses an
 * intent from the current screen type and activates the polaroid with it. Each later refresh
 * starts a new preview feed when a capture has just occurred and otherwise continues the current
 * feed. The intent is read only once, so a screen change after the first refresh does not change
 * it.
 */
using UnityEngine;

public class SmallCameraOverlayPreviewView : MonoBehaviour {
	
	[SerializeField]
	private SlidingPolaroidView slidingPolaroid;

	#region Public Methods
	public void BeforeFirstRefresh() {
		eSlidingPolaroidIntent intent = GetIntentByScreen();
		slidingPolaroid.SetActive(true, intent);
	}

	public void RefreshView(bool zNewCaptureOccurred) {
		if (zNewCaptureOccurred) {
			slidingPolaroid.NewPreviewFeed();
		} else {
			slidingPolaroid.ContinuePreviewFeed();
		}
	}
	#endregion

	#region Private Methods
	/// <summary>
	/// QUICK_DRAW_PHOTO maps to DRAWING_BACKGROUND, and MIMIC_PHOTO and PASS_PLAY_TAKE_PHOTO map to
	/// CAPTURE_PHOTO. Every other screen, listed or not, falls back to PLAYER_PORTRAIT.
	/// </summary>
	private eSlidingPolaroidIntent GetIntentByScreen() {
		
		eGuiScreenType currentScreenType = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType;
		switch(currentScreenType) {
			case(eGuiScreenType.TAKE_PHOTO): return eSlidingPolaroidIntent.PLAYER_PORTRAIT;
			case(eGuiScreenType.PROFILE_PORTRAIT_PHOTO): return eSlidingPolaroidIntent.PLAYER_PORTRAIT;
			case(eGuiScreenType.QUICK_DRAW_PHOTO): return eSlidingPolaroidIntent.DRAWING_BACKGROUND;
			case(eGuiScreenType.MIMIC_PHOTO): return eSlidingPolaroidIntent.CAPTURE_PHOTO;
			case(eGuiScreenType.LOOK_AT_TV_HOLDING): return eSlidingPolaroidIntent.PLAYER_PORTRAIT;
			case(eGuiScreenType.PASS_PLAY_TAKE_PHOTO): return eSlidingPolaroidIntent.CAPTURE_PHOTO;
			case(eGuiScreenType.PARTY_CONTINUE): return eSlidingPolaroidIntent.PLAYER_PORTRAIT;
			default: return eSlidingPolaroidIntent.PLAYER_PORTRAIT;
		}
	}
	#endregion
}
