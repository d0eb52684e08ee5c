using UnityEngine;

/// <summary>
/// Camera effect button
/// </summary>
public class CameraEffectButtonView : GuiGenericButtonView<CameraEffectButtonClickedEventArgs>
{
	/// <summary>
	/// Overwritten on each clone by the button area, so the template's serialized value is not used
	/// for generated buttons.
	/// </summary>
	[SerializeField]
	private eCameraEffect cameraEffect;

	[SerializeField]
	private ButtonInteractionToggleView toggleView;

	[SerializeField]
	private CameraFeedDisplayView cameraFeedDisplay;

	[SerializeField]
	private DynamicLocalisedLabel nameLabel;

	[SerializeField]
	private UIWidget widget;

	/// <summary>
	/// Public accesors
	/// </summary>
	public eCameraEffect CameraEffect { get { return this.cameraEffect; } set { this.cameraEffect = value; } }
	public UIWidget Widget { get { return this.widget; } }

	/// <summary>
	/// Build an event args for a generic button.
	/// </summary>
	protected override CameraEffectButtonClickedEventArgs BuildEventArgs()
	{
		return new CameraEffectButtonClickedEventArgs(this.cameraEffect);
	}

	/// <summary>
	/// Notify subviews that they should prepare for the first refresh.
	/// </summary>
	public void BeforeFirstRefresh()
	{
		this.toggleView.BeforeFirstRefresh();
	}

	/// <summary>
	/// Update the state of the toggle etc.
	/// </summary>
	public void RefreshView(bool zIsActive)
	{
		this.cameraFeedDisplay.RefreshView(this.cameraEffect);
		this.toggleView.RefreshView(zIsActive);

		// The name is looked up on each refresh, so it follows whichever effect was assigned.
		string stringId = DisplayTextHelper.GetStringIdForCameraEffectName(this.cameraEffect);
		this.nameLabel.SetText(stringId);

		// The active effect's button cannot be clicked; only the other effects can.
		this.EnsureInteractivitySet(!zIsActive);
	}
}
