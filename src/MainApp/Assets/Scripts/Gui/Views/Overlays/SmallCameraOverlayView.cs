/*
 * Small camera overlay that shows a panel only while the camera and its shutdown state are both
 * on. It refreshes controls every frame. Preview and feed refresh only when app state records a
 * newer capture or portrait download than the last one seen. Two time marks start at the first
 * refresh and move forward as updates are noticed, so each update triggers one refresh.
 */
using UnityEngine;

public class SmallCameraOverlayView : GuiTransitioningOverlayView<SmallCameraOverlayState> 
{
	[SerializeField]
	private SimpleTransitioningElementViewTabMo transitioningpanel;

	[SerializeField]
	private SmallCameraOverlayFeedViewTabMo feed;

	[SerializeField]
	private SmallCameraOverlayControlsViewTabMo controls;

	[SerializeField]
	private SmallCameraOverlayPreviewViewTabMo preview;

	public override eGuiOverlayType OverlayType
	{
		get
		{
			return eGuiOverlayType.SMALL_CAMERA;
		}
	}

	/// <summary>
	/// Time marks compared against CameraState and PartyGameState timestamps; they only move
	/// forward.
	/// </summary>
	private float timeToLookForCapturesSince;
	private float timeToLookForUpdatesSince;

	public override void BeforeFirstRefresh ()
	{
		base.BeforeFirstRefresh ();

		// Starting the marks at the current time ignores captures and portrait downloads from
		// before this first refresh.
		timeToLookForCapturesSince = Time.time;
		timeToLookForUpdatesSince = Time.time;

		bool isOn = StateManager.Instance.AppState.CameraState.CameraIsOn && StateManager.Instance.AppState.CameraState.ShutdownStateIsOn;
		transitioningpanel.Value.BeforeFirstRefresh(isOn);

		feed.Value.BeforeFirstRefresh();
		controls.Value.BeforeFirstRefresh();
		preview.Value.BeforeFirstRefresh();
	}

	public override void RefreshView (SmallCameraOverlayState zOverlayState)
	{
		base.RefreshView(zOverlayState);

		bool isOn = StateManager.Instance.AppState.CameraState.CameraIsOn && StateManager.Instance.AppState.CameraState.ShutdownStateIsOn;
		transitioningpanel.Value.RefreshView(isOn);

		controls.Value.RefreshView();
		bool refreshPreview = CheckForNewCapture();
		bool refreshPortrait = CheckForPortraitUpdatedSomeOtherWay();
		// The preview refreshes for either a capture or a portrait update, while the feed
		// refreshes only for a new capture.
		preview.Value.RefreshView(refreshPreview || refreshPortrait);

		feed.Value.RefreshView(refreshPreview);
	}

	private bool CheckForNewCapture()
	{
		CameraState camState = StateManager.Instance.AppState.CameraState;

		// Returns true once per new capture. With the mark at 10.0 and a capture at 12.5, this
		// returns true and moves the mark to 12.5, and the next frame returns false.
		bool needsCheck = camState.TimeOfLastPhotoCapture > timeToLookForCapturesSince;

		if (needsCheck)
		{
			timeToLookForCapturesSince = camState.TimeOfLastPhotoCapture;
		}

		return needsCheck;
	}

	private bool CheckForPortraitUpdatedSomeOtherWay()
	{
		PartyGameState pgState = StateManager.Instance.AppState.PartyGameState;

		// Same one-shot rule as captures, applied to the local portrait's download time.
		bool needsCheck = pgState.LocalPortraitDownloadedTime > timeToLookForUpdatesSince;

		if(needsCheck)
		{
			timeToLookForUpdatesSince = pgState.LocalPortraitDownloadedTime;
		}

		return needsCheck;
	}
}
