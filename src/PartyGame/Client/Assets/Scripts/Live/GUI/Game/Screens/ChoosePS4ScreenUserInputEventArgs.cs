/// <summary>
/// Console connect click args, carrying the console index. The abstract base sends the args to the
/// generic screen handler, and each subclass passes itself to the screen's own handler with its
/// concrete type.
/// </summary>
public class ChoosePS4ScreenConsoleConnectButtonClickedEventArgs : ChoosePS4ScreenUserInputEventArgs
{
	public int ConsoleIdx { get; private set; }

	public ChoosePS4ScreenConsoleConnectButtonClickedEventArgs(int zConsoleIdx)
	{
		this.ConsoleIdx = zConsoleIdx;
	}

	public override void PerformInputHandlerHandshake(ChoosePS4ScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}

public abstract class ChoosePS4ScreenUserInputEventArgs : GuiScreenUserInputEventArgs 
{
	public sealed override void PerformInputHandlerHandshake(GuiScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}

	public abstract void PerformInputHandlerHandshake(ChoosePS4ScreenInputHandler zHandler);
}
