/// <summary>
/// Input events for the pass-play pass screen: the finished and next-player events each route
/// themselves to their HandleEvent overload on PassPlayPassScreenInputHandler. The abstract base
/// seals the generic handshake so that it always calls HandleEvent on the GuiScreenInputHandler.
/// </summary>
public class PassPlayPassScreenFinishedEventArgs : PassPlayPassScreenUserInputEventArgs
{
	public override void PerformInputHandlerHandshake(PassPlayPassScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}

public class PassPlayPassScreenNextPlayerEventArgs : PassPlayPassScreenUserInputEventArgs
{
	public override void PerformInputHandlerHandshake(PassPlayPassScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}

public abstract class PassPlayPassScreenUserInputEventArgs : GuiScreenUserInputEventArgs
{
	public sealed override void PerformInputHandlerHandshake(GuiScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}

	public abstract void PerformInputHandlerHandshake(PassPlayPassScreenInputHandler zHandler);
}
