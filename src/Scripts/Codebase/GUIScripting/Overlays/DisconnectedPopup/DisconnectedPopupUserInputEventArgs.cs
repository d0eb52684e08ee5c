/*
 * Carries which disconnected popup button was pressed, and dispatches itself to an input handler
 * by calling HandleEvent with its own type.
 */
using UnityEngine;

public class DisconnectedPopupUserInputEventArgs : GuiOverlayUserInputEventArgs
{
	public enum eEventType
	{
		NONE,

		CONNECTION_HELP,
		RECONNECT,
		DISMISS,
	}

	public DisconnectedPopupUserInputEventArgs(eEventType zEventType)
	{
		EventType = zEventType;
	}

	public eEventType EventType
	{
		get;
		private set;
	}

	public override void PerformInputHandlerHandshake(GuiOverlayInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}

	/// <summary>
	/// Overload for the popup's own handler type, chosen at compile time when the caller holds that
	/// type.
	/// </summary>
	public void PerformInputHandlerHandshake(DisconnectedPopupOverlayInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
