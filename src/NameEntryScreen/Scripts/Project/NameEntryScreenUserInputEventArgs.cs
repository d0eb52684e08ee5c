/*
 * A single event-args type for every name-entry input, told apart by eType and carrying the name
 * text, which defaults to empty. Its handshake passes itself to the profile-flow handler's
 * HandleEvent overload for this type.
 */
using System;

public class NameEntryScreenUserInputEventArgs : PartyGameProfileFlowEventArgs
{
	public enum eType
	{
		KEYBOARD_OPEN,
		NAME_CHANGED,
		KEYBOARD_CLOSED_CONFIRM,
		KEYBOARD_CLOSED_CANCEL,
		CONFIRM_NAME
	}

	public eType Type { get; private set; }

	public string Name { get; private set; }

	public NameEntryScreenUserInputEventArgs(eType zType, string zName = "")
	{
		Name = zName;
		Type = zType;
	}

	public sealed override void PerformInputHandlerHandshake(PartyGameProfileFlowInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
