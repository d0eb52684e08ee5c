/// <summary>
/// Connect button event with no payload, routed to the handler's matching overload.
/// </summary>
public class ManualIpEntryScreenConnectButtonClickedEventArgs : ManualIpEntryScreenUserInputEventArgs
{ 
    public override void PerformInputHandlerHandshake(ManualIpEntryScreenInputHandler zHandler)
    { zHandler.HandleEvent(this); }
}
