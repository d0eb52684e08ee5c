/// <summary>
/// Abstract base for confirm-profile events; the sealed generic handshake passes the event to
/// GuiScreenInputHandler.HandleEvent as this base type.
/// </summary>
public abstract class ConfirmProfileScreenUserInputEventArgs : GuiScreenUserInputEventArgs
{
	public abstract void PerformInputHandlerHandshake(ConfirmProfileScreenInputHandler zHandler);

	public sealed override void PerformInputHandlerHandshake( GuiScreenInputHandler zHandler )
	{
		zHandler.HandleEvent( this ); 
	}
}
