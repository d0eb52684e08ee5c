/*
 * Confirm-profile input event that names the clicked generic button with an eType value, set only
 * at construction, and routes itself to the typed handler overload.
 */
using System;

public class ConfirmProfileScreenGenericButtonClickedEventArgs : ConfirmProfileScreenUserInputEventArgs
{
	public enum eType
	{
		NONE,
		ATTACH_CREATION,
		REMOVE_ATTACHMENT,
		ATTACH_CREATION_TICKET,
	}

	public ConfirmProfileScreenGenericButtonClickedEventArgs(eType zType)
	{
		Type = zType;
	}
	
	public eType Type { get; private set; }


	public override void PerformInputHandlerHandshake(ConfirmProfileScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
