/// <summary>
/// Direct command carrying a UGC creation id, stored unchecked and dispatched to the input
/// handler's overload for this type.
/// </summary>
public class UgcDataRequestedDirectCommandEventArgs : DirectCommandEventArgs
{
    public UgcDataRequestedDirectCommandEventArgs(string zUgcCreationId)
    {
        UgcCreationId = zUgcCreationId;
    }

    public string UgcCreationId { get; private set; }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
