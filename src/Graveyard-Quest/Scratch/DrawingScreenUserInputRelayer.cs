/*
 * Funnels every drawing-screen input into the single userInputEvent. Awake subscribes to all
 * buttons, touch canvases, the zoom indicator and the flick confirm views listed in the two
 * serialized bundles. Colour, size and tool buttons and draw actions pass their own event args
 * straight through. The other sources are translated into screen-specific args, and flick card
 * touches, moves and will-succeed signals become RelayerSoundEventArgs play requests.
 */
using UnityEngine;

public class DrawingScreenUserInputRelayer : GuiUserInputRelayer<DrawingScreenDeviceSpecificUserInputs, DrawingScreenSharedUserInputs>
{
	/// <summary>
	/// Every list and button in both bundles must be assigned, since a foreach or RegisterListener
	/// on a null reference throws during registration.
	/// </summary>
	protected virtual void Awake()
	{
		this.RegisterHandlers();
	}

	private void RegisterHandlers()
	{
		DrawingScreenDeviceSpecificUserInputs idsi = this.DeviceSpecificInputs;

		foreach (DrawingColourButton colourButton in idsi.colourButtons)
		{
			colourButton.ButtonClickedEvent.RegisterListener(this.userInputEvent.Trigger);
		}

		foreach (DrawingToolSizeButton toolSizeButton in idsi.toolSizeButtons)
		{
			toolSizeButton.ButtonClickedEvent.RegisterListener(this.userInputEvent.Trigger);
		}

		foreach (DrawingToolTypeButton toolTypeButton in idsi.toolButtons)
		{
			toolTypeButton.ButtonClickedEvent.RegisterListener(this.userInputEvent.Trigger);
		}

		// Undo and undo-fail share one args type, told apart by its true or false flag.
		idsi.undoButton.ButtonClickedEvent.RegisterListener(this.HandleUndoButtonClick);
		idsi.undoFailButton.ButtonClickedEvent.RegisterListener(this.HandleUndoFailButtonClick);
		idsi.confirmButton.ButtonClickedEvent.RegisterListener(this.HandleConfirmButtonClick);

		DrawingScreenSharedUserInputs sidsi = this.SharedInputs;

		foreach (DrawingView drawingTouchCanvas in sidsi.drawingTouchCanvases)
		{
			drawingTouchCanvas.DrawActionOccurredEvent.RegisterListener(this.userInputEvent.Trigger);
		}

		sidsi.zoomIndicatorViews.StartZoomEvent.RegisterListener(HandleZoomStart);
		sidsi.zoomIndicatorViews.StopZoomEvent.RegisterListener(HandleZoomStop);

		foreach (GuiSimpleButtonView backButton in sidsi.bringBackTools)
		{
			backButton.ButtonClickedEvent.RegisterListener(HandleBringBackTools);
		}

		// Each flick view adds five listeners: the finished flick becomes a confirm event and the
		// other four become sounds.
		foreach (GuiFlickSoundConfirmView flickConfirm in sidsi.flickConfirmView)
		{
			flickConfirm.FlickConfirmFinishedEvent.RegisterListener(HandleFlickConfirm);
			flickConfirm.FlickWillSucceedEvent.RegisterListener(HandleFlickWillSucceed);
			flickConfirm.FirstTouchEvent.RegisterListener(HandleFirstTouch);
			flickConfirm.LastTouchEvent.RegisterListener(HandleLastTouch);
			flickConfirm.CardMoveEvent.RegisterListener(HandleCardMove);
		}
	}

	private void HandleFlickWillSucceed()
	{
		this.userInputEvent.Trigger(new RelayerSoundEventArgs(SoundEvent.eSoundEvent.CONFIRM_SWIPE, eSoundAction.PLAY));
	}

	private void HandleUndoButtonClick()
	{
		this.userInputEvent.Trigger(new DrawingScreenUndoInputEventArgs(true));
	}

	private void HandleUndoFailButtonClick()
	{
		this.userInputEvent.Trigger(new DrawingScreenUndoInputEventArgs(false));
	}

	private void HandleConfirmButtonClick()
	{
		this.userInputEvent.Trigger(new DrawingScreenUsePicButtonClickedEventArgs());
	}

	private void HandleZoomStart()
	{
		this.userInputEvent.Trigger(new DrawingScreenZoomStartEventArgs());
	}

	private void HandleZoomStop()
	{
		this.userInputEvent.Trigger(new DrawingScreenZoomStopEventArgs());
	}

	private void HandleBringBackTools()
	{
		this.userInputEvent.Trigger(new DrawingScreenShowToolsEvent());
	}

	/// <summary>
	/// The flick view's own args are dropped; only the fact of confirmation is relayed.
	/// </summary>
	private void HandleFlickConfirm(GuiFlickConfirmImageEventArgs zE)
	{
		this.userInputEvent.Trigger(new DrawingScreenFlickConfirmEventArgs());
	}

	/// <summary>
	/// Picking up, landing and tilting the card each map to their own sound event.
	/// </summary>
	private void HandleFirstTouch()
	{
		this.userInputEvent.Trigger(new RelayerSoundEventArgs(SoundEvent.eSoundEvent.CONFIRM_PROFILE_CARD_PICK_UP, eSoundAction.PLAY));
	}

	private void HandleLastTouch()
	{
		this.userInputEvent.Trigger(new RelayerSoundEventArgs(SoundEvent.eSoundEvent.CONFIRM_PROFILE_CARD_LAND, eSoundAction.PLAY));
	}

	private void HandleCardMove()
	{
		this.userInputEvent.Trigger(new RelayerSoundEventArgs(SoundEvent.eSoundEvent.CONFIRM_PROFILE_CARD_MOVE_TILT, eSoundAction.PLAY));
	}
}
