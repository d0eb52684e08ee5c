/*
 * Defines the finished-drawing screen's input events for finish game, learn more, share and start
 * new game. Each event uses double dispatch: the sealed generic handshake calls the base handler's
 * HandleEvent, and the screen-specific handshake calls the
 * PassPlayFinishedDrawingScreenInputHandler overload for its concrete type. On Awake, the relayer
 * subscribes the share, start-again and learn-more buttons. Each click creates a new event: share
 * carries the button's screen rect, and the other two carry no data. The relayer raises three of
 * the four event types, and the finish-game event is not raised by it.
 */
using System;
using UnityEngine;

public class PassPlayFinishedDrawingScreenFinishedGameEventArgs : PassPlayFinishedDrawingScreenUserInputEventArgs
{
	public override void PerformInputHandlerHandshake(PassPlayFinishedDrawingScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}

public class PassPlayFinishedDrawingScreenLearnMoreEventArgs : PassPlayFinishedDrawingScreenUserInputEventArgs
{
	public override void PerformInputHandlerHandshake(PassPlayFinishedDrawingScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}

public class PassPlayFinishedDrawingScreenShareCreationEventArgs : PassPlayFinishedDrawingScreenUserInputEventArgs
{
	/// <summary>
	/// The rect comes from the share button's click arguments.
	/// </summary>
	public PassPlayFinishedDrawingScreenShareCreationEventArgs(Rect zButtonScreenRect)
	{
		ButtonScreenRect = zButtonScreenRect;
	}

	public Rect ButtonScreenRect { get; private set; }

	public override void PerformInputHandlerHandshake(PassPlayFinishedDrawingScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}

public class PassPlayFinishedDrawingScreenStartNewGameEventArgs : PassPlayFinishedDrawingScreenUserInputEventArgs
{
	public override void PerformInputHandlerHandshake(PassPlayFinishedDrawingScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}

public abstract class PassPlayFinishedDrawingScreenUserInputEventArgs : GuiScreenUserInputEventArgs
{
	/// <summary>
	/// Sealed, so every event on this screen reaches the generic handler by the same route.
	/// </summary>
	public sealed override void PerformInputHandlerHandshake(GuiScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}

	/// <summary>
	/// Each concrete event implements this to call its own HandleEvent overload.
	/// </summary>
	public abstract void PerformInputHandlerHandshake(PassPlayFinishedDrawingScreenInputHandler zHandler);
}

[Serializable]
public class PassPlayFinishedDrawingScreenDeviceSpecificUserInputs
{
	[SerializeField]
	public GuiSimpleButtonView startAgainButton;
	[SerializeField]
	public UgcCreationShareButtonView shareButton;
	[SerializeField]
	public GuiSimpleButtonView learnMoreButton;
}

/// <summary>
/// This screen uses only device-specific inputs, so the shared set has no fields.
/// </summary>
[Serializable]
public class PassPlayFinishedDrawingScreenSharedUserInputs
{
}

public class PassPlayFinishedDrawingScreenUserInputRelayer : GuiUserInputRelayer<PassPlayFinishedDrawingScreenDeviceSpecificUserInputs, PassPlayFinishedDrawingScreenSharedUserInputs>
{
	protected void Awake()
	{
		RegisterHandlers();
	}

	void RegisterHandlers()
	{
		// All three buttons must be assigned, because none of them is null-checked.
		PassPlayFinishedDrawingScreenDeviceSpecificUserInputs deviceInputs = DeviceSpecificInputs;

		deviceInputs.shareButton.ButtonClickedEvent.RegisterListener(HandleShareButtonClick);
		deviceInputs.startAgainButton.ButtonClickedEvent.RegisterListener(HandleStartAgainButtonClick);
		deviceInputs.learnMoreButton.ButtonClickedEvent.RegisterListener(HandleLearnMoreButtonClick);
	}

	void HandleShareButtonClick(ButtonWithRectClickedEventArgs zE)
	{
		// The share button's screen rect is copied into the event so its handler knows where the
		// button sits.
		userInputEvent.Trigger(new PassPlayFinishedDrawingScreenShareCreationEventArgs(zE.ButtonScreenRect));
	}

	void HandleStartAgainButtonClick()
	{
		userInputEvent.Trigger(new PassPlayFinishedDrawingScreenStartNewGameEventArgs());
	}

	void HandleLearnMoreButtonClick()
	{
		userInputEvent.Trigger(new PassPlayFinishedDrawingScreenLearnMoreEventArgs());
	}
}
