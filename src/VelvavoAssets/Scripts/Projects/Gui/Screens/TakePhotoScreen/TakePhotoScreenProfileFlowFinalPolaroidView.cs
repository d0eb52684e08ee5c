/*
 * Shows a final polaroid photo whose texture is chosen from the party game state. The texture is
 * looked up again on each Activate.
 */
using UnityEngine;

public class TakePhotoScreenProfileFlowFinalPolaroidView : MonoBehaviour, IActivatable
{
    [SerializeField] private UITexture photoTexture;

    public void Activate()
    {
        gameObject.SetActive(true);
        SetTexture();
    }

    public void Deactivate()
    {
        gameObject.SetActive(false);
    }

    private void SetTexture()
    {
        Texture previewTexture = RetrieveCurrentPreviewTexture();
        photoTexture.mainTexture = previewTexture;
    }

    /// <summary>
    /// The profile and question-related states use the local player's portrait. DRAWING_TAKE_PHOTO,
    /// NONE, GAME_NOT_STARTED and GAME_ENDED use the drawing background image.
    /// </summary>
    private Texture RetrieveCurrentPreviewTexture()
    {
        PartyGameState partyGameState = StateManager.Instance.AppState.PartyGameState;

        switch (partyGameState.GameState)
        {
            case PartyGameState.ePartyGameState.GAME_START_PROFILE_CONFIRMED:
            case PartyGameState.ePartyGameState.GAME_START_PROFILE_CREATION:
            case PartyGameState.ePartyGameState.GAME_SHOW_START_BUTTON:
            case PartyGameState.ePartyGameState.GAME_STARTED_WAIT_FOR_PROFILE:
            case PartyGameState.ePartyGameState.QUESTION_CONTINUE:
            case PartyGameState.ePartyGameState.WAIT_BETWEEN_QUESTION:
                PlayerDetailState localPlayer = partyGameState.CurrentPlayerDetailsState.GetLocalPlayer();
                return localPlayer.PlayerPortrait.Texture.Texture;

            case PartyGameState.ePartyGameState.DRAWING_TAKE_PHOTO:
                return StateManager.Instance.AppState.AppImageContainerState.DrawingBackgroundImage.Texture.Texture;

            case PartyGameState.ePartyGameState.NONE:
            case PartyGameState.ePartyGameState.GAME_NOT_STARTED:
            case PartyGameState.ePartyGameState.GAME_ENDED:
                return StateManager.Instance.AppState.AppImageContainerState.DrawingBackgroundImage.Texture.Texture;

            // Any state not listed returns null, which clears the displayed texture.
            default:
                return null;
        }
    }
}
