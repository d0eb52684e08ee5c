/// <summary>
/// Carries the IP text exactly as entered, without validation; it is raised on every change and
/// every submit.
/// </summary>
public class ManualIpEntryScreenSubmitIPEventArgs : ManualIpEntryScreenUserInputEventArgs
{
    public ManualIpEntryScreenSubmitIPEventArgs(string zIpAddress)
    { IPAddress = zIpAddress; }

    public string IPAddress { get; private set; }

    public override void PerformInputHandlerHandshake(ManualIpEntryScreenInputHandler zHandler)
    { zHandler.HandleEvent(this); }
}
