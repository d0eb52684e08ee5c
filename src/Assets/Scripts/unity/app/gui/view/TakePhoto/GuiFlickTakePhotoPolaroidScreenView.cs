using System.Collections.Generic;
/// <summary>
/// Designed to be used instead of GuiFlickConfirmImageView in TakePhotoScreen only when already have a drawing
/// </summary>
  public class GuiFlickTakePhotoPolaroidScreenView : GuiFlickConfirmImageView
{

  /// <summary>
  /// Clearing the caller's list in place means the base flick handling sees no touches at all.
  /// </summary>
  protected override void HandleLatestTouches(List<GuiAbstractTouchableElementView.ScreenTouch> zLatestTouches)
  {
    //Dont allow Flick when in confirm mode
    if (!CanFlick())
      zLatestTouches.Clear();

    base.HandleLatestTouches(zLatestTouches);
  }

  /// <summary>
  /// Flicking is allowed only in DRAWING_TAKE_PHOTO.
  /// </summary>
  private bool CanFlick()
  {
    switch (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.GameState)
    {
      case PartyGameState.ePartyGameState.DRAWING_TAKE_PHOTO:
        return true;
      default:
        return false;
    }
  }
}
