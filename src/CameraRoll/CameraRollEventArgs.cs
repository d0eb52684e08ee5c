/// <summary>
/// Camera-roll event base; hands itself to the handler system, and subclasses dispatch to
/// CameraRollInputHandler by type.
/// </summary>
public abstract class CameraRollEventArgs : InputEventArgs
{
	public sealed override void PerformInputHandlerHandshake(InputHandlerSystem zHandlerSystem)
	{
		zHandlerSystem.HandleEvent(this);
	}

	public abstract void PerformInputHandlerHandshake(CameraRollInputHandler zEventProcessor);
}
