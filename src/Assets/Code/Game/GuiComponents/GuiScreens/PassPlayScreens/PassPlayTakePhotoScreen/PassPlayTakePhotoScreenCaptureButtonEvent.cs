/// <summary>
/// Passes itself to the photo-screen handler, so HandleEvent resolves against this concrete capture
/// event type.
/// </summary>
public class PassPlayTakePhotoScreenCaptureButtonEvent : PassPlayTakePhotoScreenUserInputEventArgs
{
  public override void PerformInputHandlerHandshake(PassPlayTakePhotoScreenInputHandler zHandler)
  {
    zHandler.HandleEvent(this);
  }
}
