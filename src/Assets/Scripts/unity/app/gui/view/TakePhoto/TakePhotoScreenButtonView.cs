/*
 * A camera roll button whose click event carries the screen rect that NGUIHelper measures from the
 * configured widget each time event args are built.
 */
using UnityEngine;

public class TakePhotoScreenCameraRollButtonView : GuiGenericButtonView<TakePhotoScreenCameraRollButtonClickedEventArgs>
{
  [SerializeField]
  private UIWidget widgetToSourceRectFrom;

  protected override TakePhotoScreenCameraRollButtonClickedEventArgs BuildEventArgs()
  {
    Rect zScreenRect = NGUIHelper.MeasureScreenRect(widgetToSourceRectFrom);
    return new TakePhotoScreenCameraRollButtonClickedEventArgs(zScreenRect);
  }
}
