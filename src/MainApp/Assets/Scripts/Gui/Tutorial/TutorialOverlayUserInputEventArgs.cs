/// <summary>
/// Double dispatch: the sealed general handshake passes this to the overlay handler as tutorial
/// input, and each subclass then calls its tutorial handler with its own concrete type.
/// </summary>
public abstract class TutorialOverlayUserInputEventArgs : GuiOverlayUserInputEventArgs
{
	#region implemented abstract members of UserInputEventArgs
	public sealed override void PerformInputHandlerHandshake(GuiOverlayInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
	#endregion
	#region implemented members of TutorialOverlayUserInputEventArgs
	public abstract void PerformInputHandlerHandshake(TutorialOverlayInputHandler zHandler);
	#endregion
}
