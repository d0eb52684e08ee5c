/*
 * Fills the challenge drawing ticket with the active challenge's name, description and scenario
 * colour, then refreshes the screen-width responsive layout.
 */
using UnityEngine;

public class DrawingUgcTicketView : DrawingTicketView
{
    [SerializeField]
    private DynamicLocalisedLabel headingLabel;
    [SerializeField]
    private DynamicLocalisedLabel descriptionLabel;
    [SerializeField]
    private UIWidget colourisedWidget;
    [SerializeField]
    private ScreenWidthResponseView screenWidthResponse;

    public override void RefreshView()
    {
        UgcActiveCreationStateContainer ugcActiveCreationStateContainer = SingletonMonoBehaviour<StateManager>.Instance.AppState.UgcActiveCreationStateContainer;
        // With no active drawing creation state the labels and colour keep their old values, but
        // the width response below still refreshes.
        if (ugcActiveCreationStateContainer.HasActivateDrawingUgcState)
        {
            string challengeId = ugcActiveCreationStateContainer.UgcActiveCreationState.ChallengeId;
            // The challenge id from the active creation state is looked up in the challenge list
            // singleton; the tint comes from that challenge's scenario.
            UGCChallengeData challengeData = SingletonMonoBehaviour<UGCChallengeDataList>.Instance.GetChallenge(challengeId);

            this.headingLabel.SetText(challengeData.GetName());
            this.descriptionLabel.SetText(challengeData.GetDescription());

            Color scenarioColour = SingletonMonoBehaviour<ScenarioDataManager>.Instance.GetScenarioColour(challengeData.Scenario);
            this.colourisedWidget.color = scenarioColour;
        }

        this.screenWidthResponse.RefreshView();
    }
}
