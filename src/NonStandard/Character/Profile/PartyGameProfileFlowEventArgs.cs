/// <summary>
/// Base for profile flow events. The generic handler receives these and passes them to the profile
/// flow handler.
/// </summary>
public abstract class PartyGameProfileFlowEventArgs : GuiUserInputEventArgs 
{   
	public abstract void PerformInputHandlerHandshake( PartyGameProfileFlowInputHandler zHandler );  
	
	public override void PerformInputHandlerHandshake( GuiInputHandler zHandler )
	{
		zHandler.HandleEvent( this ); 
	}
};
