using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

/// <summary>
/// Area where effect buttons are displayed.
/// </summary>
public class CameraEffectsPanelOverlayButtonAreaView : MonoBehaviour
{
	[SerializeField]
	private CameraEffectButtonView effectButtonTemplate;

	[SerializeField]
	private List<eCameraEffect> desiredEffectButtons = new List<eCameraEffect>();

	[SerializeField]
	private int spaceBeforeFirstButton = 10;

	[SerializeField]
	private int buttonSeparation = 20;

	[SerializeField]
	private UIWidget widget;

	/// <summary>
	/// Collection of instances.
	/// </summary>
	private List<CameraEffectButtonView> effectTypeButtons;

	/// <summary>
	/// Event interface for detecting button clicks.
	/// </summary>
	private WrappedEvent<CameraEffectButtonClickedEventArgs> buttonClickedEvent = new WrappedEvent<CameraEffectButtonClickedEventArgs>();
	public IListenableEvent<CameraEffectButtonClickedEventArgs> ButtonClickedEvent { get { return this.buttonClickedEvent; } }

	/// <summary>
	/// Property to get effect buttons.
	/// </summary>
	public ReadOnlyCollection<CameraEffectButtonView> Buttons { get { return this.effectTypeButtons.AsReadOnly(); } }

	/// <summary>
	/// Init.
	/// </summary>
	protected virtual void Awake()
	{
		// Buttons must exist before SetWidgetWidth counts them and before BeforeFirstRefresh or
		// RefreshView iterate them.
		this.GenerateButtons();

		// size the widget to fit the generated buttons.
		this.SetWidgetWidth();
	}

	/// <summary>
	/// Notify subviews that they should prepare for the first refresh.
	/// </summary>
	public void BeforeFirstRefresh()
	{
		foreach(CameraEffectButtonView button in this.effectTypeButtons)
		{
			button.BeforeFirstRefresh();
		}
	}

	/// <summary>
	/// Update the state of the buttons.
	/// </summary>
	public void RefreshView(eCameraEffect zActiveCameraEffect)
	{
		foreach(CameraEffectButtonView button in this.effectTypeButtons)
		{
			bool isActive = zActiveCameraEffect == button.CameraEffect;

			button.RefreshView(isActive);
		}
	}

	/// <summary>
	/// Get an instance.
	/// </summary>
	public CameraEffectButtonView GetButton(eCameraEffect zCameraEffect)
	{
		// Returns null when no button has this effect. If the effect is listed twice, the first
		// button is returned.
		return this.effectTypeButtons.Find(p => p.CameraEffect == zCameraEffect);
	}

	/// <summary>
	/// Create the effect buttons.
	/// </summary>
	private void GenerateButtons()
	{
		this.effectTypeButtons = new List<CameraEffectButtonView>();

		int previousButtonWidth = this.effectButtonTemplate.Widget.width;
		// Positions are at the pivot, so adding pivot x times width puts the first left edge at
		// spaceBeforeFirstButton. For example, width 100, pivot 0.5 and space 10 give x 60.
		float startButtonXOffset = this.effectButtonTemplate.Widget.pivotOffset.x * previousButtonWidth;
		Vector3 previousButtonLocalPos = Vector3.zero;

		// Generate an instance of the button for each desired one.
		for(int i = 0; i < this.desiredEffectButtons.Count; ++i)
		{
			CameraEffectButtonView button = this.effectButtonTemplate.gameObject.InstantiateClone<CameraEffectButtonView>(this.gameObject);
			button.gameObject.EnsureActive(true);

			button.CameraEffect = this.desiredEffectButtons[i];
			this.effectTypeButtons.Add(button);

			// Subscribe to clicks.
			button.ButtonClickedEvent.RegisterListener(this.buttonClickedEvent.Trigger);

			// Later buttons are each placed buttonSeparation plus the template width further
			// right. For example, width 100 and separation 20 give 60, 180, 300.
			if(i == 0)
			{
				// If its the first button, offset it to give space for the clipping border etc.
				button.transform.localPosition = new Vector3(this.spaceBeforeFirstButton + startButtonXOffset, 0, 0);
			}
			else
			{
				// Else, position it right of the last button.
				button.transform.localPosition = previousButtonLocalPos + new Vector3(this.buttonSeparation + previousButtonWidth, 0, 0);
			}

			previousButtonLocalPos = button.transform.localPosition;
		}

		// Hidden after cloning; the clones were activated explicitly above.
		this.effectButtonTemplate.gameObject.EnsureActive(false);
	}

	private void SetWidgetWidth()
	{
        int buttonWidth = this.effectButtonTemplate.Widget.width;
		int numButtons = this.effectTypeButtons.Count;
		int numPaddingBetweenButtons = Mathf.Max(numButtons - 1, 0);

		// For example, 3 buttons of width 100, padding 10 and separation 20 give 20 + 300 + 40 =
		// 360. With no buttons, the width is just the two paddings.
		this.widget.width = (this.spaceBeforeFirstButton * 2) + (numButtons * buttonWidth) + (numPaddingBetweenButtons * this.buttonSeparation);
	}
}
