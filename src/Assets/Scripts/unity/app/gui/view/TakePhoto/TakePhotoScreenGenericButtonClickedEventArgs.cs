/// <summary>
/// Input event for a take-photo screen button, identified only by its button type and dispatched to
/// TakePhotoScreenInputHandler through the sealed double-dispatch override.
/// </summary>
public class TakePhotoScreenGenericButtonClickedEventArgs : TakePhotoScreenUserInputEventArgs
{
  public TakePhotoScreenGenericButtonClickedEventArgs(eTakePhotoScreenButtonType zType)
  {
    Type = zType;
  }

  public eTakePhotoScreenButtonType Type { get; private set; }

  public sealed override void PerformInputHandlerHandshake(TakePhotoScreenInputHandler zHandler)
  {
    zHandler.HandleEvent(this);
  }
}
