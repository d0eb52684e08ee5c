/*
 * Holds the photo edit toggle and the confirm button. RefreshView shows the edit button only when
 * it is allowed, passing it the edit-active flag, and hides the confirm button while the shared
 * game state is DRAWING_TAKE_PHOTO.
 */
using UnityEngine;

public class ConfirmationOwnerView : GuiInteractiveElementViewContainer
{
  [SerializeField]
  private ButtonInteractionToggleView editButton;

  [SerializeField]
  private GuiSimpleButtonView confirmButton;

  public void BeforeFirstRefresh()
  {
    this.editButton.BeforeFirstRefresh();
  }

  public void RefreshView(bool zIsImageEditActive, bool zShouldButtonBeAvailable)
  {
    this.editButton.gameObject.SetActive(zShouldButtonBeAvailable);
    if (zShouldButtonBeAvailable)
      this.editButton.RefreshView(zIsImageEditActive);
    bool isTakingPhoto = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.GameState == PartyGameState.ePartyGameState.DRAWING_TAKE_PHOTO;
    this.confirmButton.gameObject.SetActive(!isTakingPhoto);
  }

  public void Activate()
  {
    this.gameObject.EnsureActive(true);
  }
}
