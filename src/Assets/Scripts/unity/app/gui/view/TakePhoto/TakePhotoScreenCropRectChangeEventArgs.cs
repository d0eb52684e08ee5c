using UnityEngine;
/// <summary>
/// Event Args class for when the crop rect is changed on the TakePhotoScreenView.
/// <para/>source texture is in UV space.
/// <para/>Related: <see cref="Imgx.GetUVCropAreaForShader"/>
/// </summary>
public class TakePhotoScreenCropRectChangeEventArgs : TakePhotoScreenUserInputEventArgs
{
  public TakePhotoScreenCropRectChangeEventArgs(Rect zUVRect)
  {
     UVRect = zUVRect;
  }
  /// <summary>
  /// UV space spans 0..1 on each axis. For example, (0.25, 0, 0.5, 1) keeps the middle half
  /// horizontally.
  /// </summary>
  public Rect UVRect { get; private set; }

  /// <summary>
  /// Binds to the handler's HandleEvent overload for this type.
  /// </summary>
  public sealed override void PerformInputHandlerHandshake(TakePhotoScreenInputHandler zHandler)
  {
    zHandler.HandleEvent(this);
  }
}
