using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gui class for binary popup overlay state.
/// </summary>

public class BinaryPopupView : MonoBehaviour
{
	[Serializable]
	public class BinaryPopupConfig
	{
		public eBinaryPopupIntent intent;
		public string messageTextId;						// message to confirm action
		public BinaryPopupConfirmButton confirmButton;		// button to continue action
		public BinaryPopupCancelButton cancelButton;		// button to dismiss popup

		public void SetVisibility(bool zVisible)
		{
			confirmButton.gameObject.EnsureActive(zVisible);
			cancelButton.gameObject.EnsureActive(zVisible);
		}
	}

	[SerializeField]
	private List<BinaryPopupConfig> popupConfigs;

	[SerializeField]
	private DynamicLocalisedLabel messageLabel;			// popup confirmation message label

	// internal fields
	private eBinaryPopupIntent currentCancelIntent;		// cancel intent of current binary popup(constant between transitions)

	/// <summary>
	/// Both events relay the buttons' own args, carrying the intent and ugc id set by Init.
	/// </summary>
	WrappedEvent<BinaryPopupConfirmButtonClickedEventArgs> onConfirm = new WrappedEvent<BinaryPopupConfirmButtonClickedEventArgs>();
	WrappedEvent<BinaryPopupCancelButtonClickedEventArgs> onCancel = new WrappedEvent<BinaryPopupCancelButtonClickedEventArgs>();

	/// <summary>
	/// Public accessors for listenable events.
	/// </summary>
	public IListenableEvent<BinaryPopupConfirmButtonClickedEventArgs> OnConfirm { get { return this.onConfirm; } }
	public IListenableEvent<BinaryPopupCancelButtonClickedEventArgs> OnCancel { get { return this.onCancel; } }

	/// <summary>
	/// Initialise.
	/// </summary>
	private void Awake()
	{
		// subscribe for button click events
		List<BinaryPopupConfirmButton> confirmButtons = new List<BinaryPopupConfirmButton>();
		List<BinaryPopupCancelButton> cancelButtons = new List<BinaryPopupCancelButton>();

		// Configs may share buttons. Collecting unique ones first subscribes each only once, so a
		// click fires its event a single time.
		foreach(BinaryPopupConfig config in this.popupConfigs)
		{
			confirmButtons.AddToListIfUnique(config.confirmButton);
			cancelButtons.AddToListIfUnique(config.cancelButton);
		}

		foreach(BinaryPopupConfirmButton confirm in confirmButtons)
		{
			confirm.ButtonClickedEvent.RegisterListener(this.onConfirm.Trigger);
		}

		foreach(BinaryPopupCancelButton cancel in cancelButtons)
		{
			cancel.ButtonClickedEvent.RegisterListener(this.onCancel.Trigger);
		}
	}

	/// <summary>
	/// Private function to handle current screen cancel action.
	/// </summary>
	private void HandleCancel()
	{
		// using current cancel intent, dispatch event args accordingly - let external objects handle how to deal with it
		this.onCancel.Trigger(new BinaryPopupCancelButtonClickedEventArgs(this.currentCancelIntent));
	}

	/// <summary>
	/// Public function to initialise popup with relevent variables.
	/// </summary>
	public void Init(string zUgcId, eBinaryPopupIntent zIntent)
	{
		this.currentCancelIntent = zIntent;

		// set visibility to hide all first
		foreach(BinaryPopupConfig config in this.popupConfigs)
		{
			// Hiding happens in a separate pass first. In one pass, a later non-matching config
			// sharing buttons with the match would hide them again.
			config.SetVisibility(false);
		}

		// enable relevant message label, and buttons accordingly
		foreach(BinaryPopupConfig config in this.popupConfigs)
		{
			// Every config with this intent is shown, and the last match's message stays on the
			// label. With no match, all buttons stay hidden and the label keeps its old text.
			if(config.intent == zIntent)
			{
				config.confirmButton.Init(zUgcId, zIntent);
				config.cancelButton.Init(zIntent);
				this.messageLabel.SetText(config.messageTextId);
				config.SetVisibility(true);
			}
		}
	}

	/// <summary>
	/// Public function to refresh popup view.
	/// </summary>
	public void RefreshView(bool zShow, eBinaryPopupIntent zIntent)
	{
		this.gameObject.EnsureActive(zShow);
	}
}
