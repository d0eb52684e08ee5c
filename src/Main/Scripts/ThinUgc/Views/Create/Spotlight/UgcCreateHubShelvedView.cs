/*
 * The spotlight view for the player's shelved creation of one challenge type. On Show, it fills
 * the ticket and the scenario card from that creation's challenge id, then activates only the
 * drawing or writing preview that matches the type.
 */
using UnityEngine;

public class UgcCreateHubShelvedView : UgcCreateHubSubSpotlightView
{
    [SerializeField]
    private UgcCreateHubSpotlightDrawingCreationView drawingCreationView;
    [SerializeField]
    private UgcCreateHubSpotlightWritingCreationView writingCreationView;

    protected override void Show(eUgcChallengeType zChallengeType)
    {
        base.Show(zChallengeType);

        UgcShelvedCreationState stateForShelvedCreation = SingletonMonoBehaviour<StateManager>.Instance.UGCState.ShelvedCreations.GetShelvedCreationOfType(zChallengeType);

        RefreshTicketView(true, stateForShelvedCreation.ChallengeId);
        RefreshScenarioCard(stateForShelvedCreation.ChallengeId, false);

        RefreshShelvedCreation(zChallengeType);
    }

    private void RefreshShelvedCreation(eUgcChallengeType zChallengeType)
    {
        // Any type other than DRAWING activates the writing preview, so exactly one of the two
        // previews is active.
        bool isDrawing = zChallengeType == eUgcChallengeType.DRAWING;
        drawingCreationView.RefreshCreation(isDrawing);
        writingCreationView.RefreshCreation(!isDrawing);
    }
}
