/// <summary>
/// Chat-log event base; hands itself to the handler system, and subclasses dispatch to
/// ChatLogInputHandler by type.
/// </summary>
public abstract class ChatLogEventArgs : InputEventArgs
{
	public sealed override void PerformInputHandlerHandshake(InputHandlerSystem zHandlerSystem)
	{
		zHandlerSystem.HandleEvent(this);
	}

	public abstract void PerformInputHandlerHandshake( ChatLogInputHandler zInputHandler);
}
