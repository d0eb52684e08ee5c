/*
 * Drives the mimic-photo screen's main feed area and bottom panel, and tells both once per refresh
 * whether a new photo has been captured. A timestamp watermark, set to Time.time on the first
 * refresh, is compared each refresh with the camera state's last capture time. The first refresh
 * after a capture sees true and moves the watermark forward, so each capture is reported once.
 */
using UnityEngine;

public class MimicPhotoScreenView : GuiTransitioningScreenView<MimicPhotoScreenState>
{
	private MimicPhotoScreenMainFeedAreaView mainFeedAreaView;

	private MimicPhotoScreenBottomPanelView bottomPanelView;

	/// <summary>
	/// Capture time already reported; a capture at or before this time is treated as old.
	/// </summary>
	private float timeToLookForCapturesSince;

	public override eGuiScreenType ScreenType
	{
		get
		{
			return eGuiScreenType.MIMIC_PHOTO;
		}
	}

	public override bool Uses3DCamera
	{
		get
		{
			return true;
		}
	}

	public override void PrepareForDeviceType(eDeviceType zDeviceType)
	{
		base.PrepareForDeviceType(zDeviceType);
		this.EnsureChildFound(ref mainFeedAreaView);
		this.EnsureChildFound(ref bottomPanelView);
		// Re-raises input events from the feed area through this screen view's own inputEvent.
		mainFeedAreaView.InputEvent.RegisterListener(inputEvent.Trigger);
	}

	public override void BeforeFirstRefresh()
	{
		base.BeforeFirstRefresh();
		timeToLookForCapturesSince = Time.time;
		mainFeedAreaView.BeforeFirstRefresh();
		bottomPanelView.BeforeFirstRefresh();
	}

	public override void RefreshView(MimicPhotoScreenState zScreenState)
	{
		// Computed once before either child refreshes so that both see the same answer. A second
		// call in the same refresh would return false because the watermark has already moved.
		bool zHaveNewCapture = CheckForNewCapture();
		mainFeedAreaView.RefreshView(zHaveNewCapture, zScreenState.PolaroidTextureId, zScreenState);
		bottomPanelView.RefreshView(zHaveNewCapture);
		base.RefreshView(zScreenState);
	}

	public override void LastRefresh()
	{
		mainFeedAreaView.LastRefresh();
		base.LastRefresh();
	}

	private bool CheckForNewCapture()
	{
		CameraState cameraState = SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState;
		// The comparison is strict, so a capture stamped exactly at the watermark time is not
		// reported.
		bool result = cameraState.TimeOfLastPhotoCapture > timeToLookForCapturesSince;
		if (result)
		{
			timeToLookForCapturesSince = cameraState.TimeOfLastPhotoCapture;
		}
		return result;
	}
}
