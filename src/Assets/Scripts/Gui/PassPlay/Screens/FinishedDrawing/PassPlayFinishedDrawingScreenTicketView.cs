/*
 * Shows the heading, description and scenario-coloured top sprite for the current pass-play
 * challenge, and only once that game has FINISHED. The labels are set only when the challenge ID
 * differs from the one shown. An unknown challenge returns early without storing its ID, so the
 * lookup is tried again on the next refresh, and the width response is skipped as well.
 */
using UnityEngine;

public class PassPlayFinishedDrawingScreenTicketView : MonoBehaviour
{
	[SerializeField] DynamicLocalisedLabel challengeDescriptionLabel;
	[SerializeField] DynamicLocalisedLabel challengeHeadingLabel;
	[SerializeField] UISprite topSprite;
	[SerializeField] ScreenWidthResponseView widthResponse;

	string displayedChallengeId;

	public void RefreshView()
	{
		if (!StateManager.Instance.AppState.InPassPlayGame)
			return;

		if (StateManager.Instance.AppState.PassPlayState.State != PassPlayState.eGameFlowState.FINISHED)
			return;

		string challengeId = StateManager.Instance.AppState.PassPlayState.CreationState.ChallengeId;

		if (displayedChallengeId != challengeId)
		{
			UGCChallengeData challenge = UGCChallengeDataList.Instance.GetChallenge(challengeId);

			if (challenge == null)
				return;

			string challengeName = challenge.GetName();
			string challengeDescription = challenge.GetDescription();

			challengeHeadingLabel.SetText(challengeName);
			challengeDescriptionLabel.SetText(challengeDescription);

            topSprite.color = ScenarioDataManager.Instance.GetScenarioColour(challenge.Scenario);

			displayedChallengeId = challengeId;
		}

		// widthResponse is optional and may be left unassigned.
		if(widthResponse != null)
		{
			widthResponse.RefreshView();
		}
	}
}
