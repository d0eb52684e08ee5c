/// <summary>
/// Confirm input event whose handshake hands itself to the quick-draw photo handler.
/// </summary>
public class QuickDrawPhotoScreenConfirmButtonClickedEventArgs : QuickDrawPhotoScreenUserInputEventArgs
{
    public override void PerformInputHandlerHandshake(QuickDrawPhotoScreenInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
