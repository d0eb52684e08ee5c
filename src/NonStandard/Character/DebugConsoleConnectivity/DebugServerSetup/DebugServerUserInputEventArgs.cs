/// <summary>
/// Abstract base for debug server events; the sealed generic handshake passes the event to
/// GuiInputHandler.HandleEvent as this base type.
/// </summary>
public abstract class DebugServerUserInputEventArgs : GuiUserInputEventArgs
{
	public abstract void PerformInputHandlerHandshake( DebugServerInputHandler zHandler );  

	public sealed override void PerformInputHandlerHandshake( GuiInputHandler zHandler )
	{ 
		zHandler.HandleEvent( this ); 
	}
}
