/*
 * Adds a flickable polaroid to the photo feed, whose confirm flick becomes interactive once a
 * photo has been taken. Each refresh counts a cooldown down after a capture, then decides whether
 * the flick-to-confirm hint should show. To open or close the hint, it raises FlickStopped or
 * FlickStarted events through the base input event and compares the result with whether the
 * SLIDE_TO_CONFIRM overlay is open.
 */
using UnityEngine;

/// <summary>
/// View where you can interact with the polaroid on photo screen to change the mode
/// </summary>
public abstract class AbstractPhotoScreenFlickableMainFeedView : AbstractPhotoScreenMainFeedView
{
	#region Inspector links

	[SerializeField]
	private FlickablePolaroidView flickablePolaroid;
	[SerializeField]
	private float takePhotoTutorialCooldown;
	
	#endregion

	#region Variables

	/// <summary>
	/// Counts down by deltaTime every refresh and is reset to takePhotoTutorialCooldown on capture;
	/// while it is positive, the hint is held back.
	/// </summary>
	private float photoTookCooldown;
	private bool imageCapturedSinceScreenOpened;
	
	#endregion

	public override void BeforeFirstRefresh()
	{
		// The polaroid is reset and made non-interactive before the base sets up the feed
		// containers and slider.
		flickablePolaroid.gameObject.EnsureActive(true);
		flickablePolaroid.FlickConfirmView.Reset();
		flickablePolaroid.FlickConfirmView.ResetToOriginalPosition();
		flickablePolaroid.FlickConfirmView.EnsureInteractivitySet(false);
		base.BeforeFirstRefresh();
	}

	public override void RefreshView(bool zImageCapturedSinceLastRefresh, string zPolaroidTextureId, TransitioningGuiScreenState zScreenState)
	{
		base.RefreshView(zImageCapturedSinceLastRefresh, zPolaroidTextureId, zScreenState);
		
		// This decreases on every refresh with no lower bound, so it goes negative once the
		// cooldown has passed.
		photoTookCooldown = photoTookCooldown - Time.deltaTime;

		if (zImageCapturedSinceLastRefresh)
		{
			ResetFlickHintCaptureCooldown();
		}

		// Asked each frame, so the flick becomes interactive only after the subclass reports a
		// taken photo.
		bool interactivitySet = CheckIfPhotoHasBeenTaken();
		
		flickablePolaroid.FlickConfirmView.EnsureInteractivitySet(interactivitySet);

		flickablePolaroid.RefreshView();

		UpdateFlickToConfirmHint(zScreenState);
	}

	private void ResetFlickHintCaptureCooldown()
	{
		photoTookCooldown = takePhotoTutorialCooldown;
	}

	private void UpdateFlickToConfirmHint(TransitioningGuiScreenState zScreenState)
	{
		// Used as the expected active state, so the hint needs the confirm view to be active in
		// the hierarchy.
		bool interactivitySet = true;
		
		AppState state = SingletonMonoBehaviour<StateManager>.Instance.AppState;

		bool photoHasBeenTaken = CheckIfPhotoHasBeenTaken();
		
		bool flickComplete = flickablePolaroid.FlickConfirmView.IsFlickComplete();
		
		bool onCoolDown = photoTookCooldown > 0;
		
		bool flickIsMoving = flickablePolaroid.FlickConfirmView.IsMoving();
		
		// The tutorial counts as blocking only when its overlay is open and its panel is also
		// open.
		bool photoTutorialIsActive = state.GuiState.OverlayStateContainer.IsOverlayOpen(eGuiOverlayType.TUTORIAL) 
			&& (state.GuiState.OverlayStateContainer.GetOverlayState(eGuiOverlayType.TUTORIAL) as TutorialOverlayState).IsPanelOpen;
		
		bool flickVisible = (photoHasBeenTaken && !photoTutorialIsActive && !zScreenState.IsMidTransition 
			&& flickablePolaroid.FlickConfirmView.gameObject.activeInHierarchy == interactivitySet);
		
		// For example, just after a capture the cooldown is positive, so the hint stays hidden
		// until it runs out, even when the photo is taken and the view is idle.
		bool shouldHintBeVisible = !flickIsMoving && !flickComplete && flickVisible && !onCoolDown;
		
		bool flickHintIsActive = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(eGuiOverlayType.SLIDE_TO_CONFIRM);

		// The hint is shown but should not be, so a FlickStartedEventArgs is sent; each branch
		// fires only on a mismatch, not on every frame.
		if (!shouldHintBeVisible && flickHintIsActive)
		{
			FlickStartedEventArgs flickStarted = new FlickStartedEventArgs();
			inputEvent.Trigger(flickStarted);

		}
		else if (shouldHintBeVisible && !flickHintIsActive)
		{
			// The hint is built around the confirm view's target widget with a polaroid
			// background.
			FlickTutorialConstruction constru = FlickTutorialConstruction.BuildFromTargetWidget(flickablePolaroid.FlickConfirmView.TargetWidget);
			constru.type = eFlickTutorialBackgroundType.POLAROID;
			FlickStoppedEventArgs flickStopped = new FlickStoppedEventArgs(constru);
			inputEvent.Trigger(flickStopped);
		}
	}

	protected override void SetPhotoTexture(string zCapturedPhotoTextureId)
	{
		flickablePolaroid.SetImage(SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(zCapturedPhotoTextureId).Texture2D);
	}
	
	protected override void ClearPhotoTexture()
	{
		flickablePolaroid.ClearImage();
	}
}
