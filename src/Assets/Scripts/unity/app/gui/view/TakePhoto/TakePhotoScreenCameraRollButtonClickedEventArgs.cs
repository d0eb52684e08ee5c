using UnityEngine;
/// <summary>
/// Purpose: Specialised input event args for the camera roll button, carrying the button's screen rect.
/// </summary>
public class TakePhotoScreenCameraRollButtonClickedEventArgs : TakePhotoScreenUserInputEventArgs
{
  public TakePhotoScreenCameraRollButtonClickedEventArgs(Rect zButtonScreenRect)
  {
    ButtonScreenRect = zButtonScreenRect;
  }

  /// <summary>
  /// Screen rect of the source widget at the moment the button was clicked.
  /// </summary>
  public Rect ButtonScreenRect { get; private set; }

  /// <summary>
  /// `this` is statically this type, so the handler's matching HandleEvent overload is chosen.
  /// </summary>
  public sealed override void PerformInputHandlerHandshake(TakePhotoScreenInputHandler zHandler)
  {
    zHandler.HandleEvent(this);
  }
}
