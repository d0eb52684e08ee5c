using System;

/// <summary>
/// A single event type for profile flow navigation. Type picks the action.
/// </summary>
public class PartyGameProfileFlowControlEventArgs : PartyGameProfileFlowEventArgs
{
	public enum eProfileFlowEventType
	{
		/// <summary>
		/// The default, meaning no action.
		/// </summary>
		NONE,
		
		EDIT_NAME,
		EDIT_PHOTO,
		EDIT_CARD,
		EDIT_GO_TO_CONFIRM_SCREEN,
		
		CONFIRM,
		DISCONNECT
	}

	public PartyGameProfileFlowControlEventArgs( eProfileFlowEventType zType )
	{
		Type = zType;
	}
	
	public eProfileFlowEventType Type { get; private set; }
	
	
	public override void PerformInputHandlerHandshake( PartyGameProfileFlowInputHandler zHandler )
	{
		zHandler.HandleEvent(this); 
	}
};
