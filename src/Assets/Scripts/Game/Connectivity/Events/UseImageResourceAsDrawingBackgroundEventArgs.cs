/// <summary>
/// Carries an image GUID string. The handshake override is sealed, so subclasses can't change how
/// the event reaches the handler's HandleEvent overload.
/// </summary>
public class UseImageResourceAsDrawingBackgroundEventArgs : ConsoleConnectivityEventArgs
{
	public UseImageResourceAsDrawingBackgroundEventArgs(string zImageGUID)
	{
		ImageGUID = zImageGUID;
	}

	public string ImageGUID
	{
		get;
		private set;
	}

	public sealed override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
	{
		zEventProcessor.HandleEvent(this);
	}
}
