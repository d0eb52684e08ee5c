/*
 * When activated, shows itself and sets its texture to the one CardTextureProvider returns for the
 * local player's CardId in the shared game state; Deactivate only hides it.
 */
using UnityEngine;

public class TakePhotoScreenBackgroundCardView : MonoBehaviour, IActivatable
{
  [SerializeField]
  protected UITexture cardTexture;

  public void Activate()
  {
    gameObject.SetActive(true);
    AppState appState = SingletonMonoBehaviour<StateManager>.Instance.AppState;
    PlayerDetailState localPlayer = appState.PartyGameState.CurrentPlayerDetailsState.GetLocalPlayer();
    string cardId = localPlayer.CardId;
    cardTexture.mainTexture = SingletonMonoBehaviour<CardTextureProvider>.Instance.GetTexture(cardId);
  }

  public void Deactivate()
  {
    gameObject.SetActive(false);
  }
}
