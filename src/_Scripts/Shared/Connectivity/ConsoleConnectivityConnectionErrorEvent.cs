/// <summary>
/// Signals a connection error and carries the warning popup type, which is passed to the input
/// handler's overload for this type.
/// </summary>
public class ConsoleConnectivityConnectionErrorEvent : ConsoleConnectivityEventArgs
{
    public ConsoleConnectivityConnectionErrorEvent(eConnectionWarningPopupType zPopupType)
    {
        PopupType = zPopupType;
    }

    public eConnectionWarningPopupType PopupType { get; private set; }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
    {
        zEventProcessor.HandleEvent(this);
    }
}
