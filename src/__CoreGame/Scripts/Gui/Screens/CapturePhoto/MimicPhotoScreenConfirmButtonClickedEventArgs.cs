/// <summary>
/// Mimic photo confirm event with no payload, routed to the handler's matching overload.
/// </summary>
public class MimicPhotoScreenConfirmButtonClickedEventArgs : MimicPhotoScreenUserInputEventArgs
{ 
    public override void PerformInputHandlerHandshake(MimicPhotoScreenInputHandler zHandler)
    { zHandler.HandleEvent(this); }
}
