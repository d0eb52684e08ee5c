using UnityEngine;

/// <summary>
/// View for camera effects panel overlay
/// </summary>
public class CameraEffectsPanelOverlayView : GuiTransitioningOverlayView<CameraEffectsPanelOverlayState>
{
	[SerializeField]
	private CameraEffectsPanelOverlayButtonAreaViewTabMo buttonArea;

	[SerializeField]
	private CameraEffectsPanelOverlayScrollingListView scrollingList;

	/// <summary>
	/// Public accessors.
	/// </summary>
	public override eGuiOverlayType OverlayType { get { return eGuiOverlayType.CAMERA_EFFECTS_PANEL; } }

	/// <summary>
    /// Initialise additional data in subclasses from here.
	/// </summary>
    public override void BeforeFirstRefresh()
    {
		base.BeforeFirstRefresh();

		// The width is set first, so the starting scroll below is restricted against the resized
		// clip region.
		var panel = this.GetComponentInParent<UIPanel>();
		float screenWidth = GuiLayoutHelper.MeasureScreenWidth(panel, this.transform);
		this.scrollingList.SetPanelWidth(screenWidth);

		this.buttonArea.Value.BeforeFirstRefresh();
		this.scrollingList.BeforeFirstRefresh();
    }

	/// <summary>
    /// Refresh the contents of the Overlay to reflect the supplied state.
    /// </summary>
    public override void RefreshView(CameraEffectsPanelOverlayState zOverlayState)
    {
		base.RefreshView(zOverlayState);

		// The highlighted button follows the camera's current effect in app state, not the overlay
		// state.
		CameraState cameraState = SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState;

		this.buttonArea.Value.RefreshView(cameraState.CurrentCameraEffect);
    }
}
