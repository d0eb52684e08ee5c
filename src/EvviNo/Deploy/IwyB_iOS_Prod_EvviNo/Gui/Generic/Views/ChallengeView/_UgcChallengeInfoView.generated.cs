/*
 * Fills a challenge's name, description and scenario colour from its data. The shown id is cached,
 * so the labels and colour are rebuilt only when a different id arrives.
 */
using UnityEngine;


public class UgcChallengeInfoView : MonoBehaviour
{
	[SerializeField] private DynamicLocalisedLabel challengeDescriptionLabel;
	[SerializeField] private DynamicLocalisedLabel challengeNameLabel;
	[SerializeField] private UIWidget colourisedWidget;
	[SerializeField] private ScreenWidthResponseView screenWidthResponse;

	private string displayedChallengeId;

	public void RefreshView(string zChallengeId)
	{
		// If lookup returns no data, the labels and cached id stay as they were, so the next call
		// tries again.
		if (displayedChallengeId != zChallengeId)
		{
			UGCChallengeData challengeData = SingletonMonoBehaviour<UGCChallengeDataList>.Instance.GetChallenge(zChallengeId);
			if (challengeData != null)
			{
				Color scenarioColour = SingletonMonoBehaviour<ScenarioDataManager>.Instance.GetScenarioColour(challengeData.Scenario);
				challengeNameLabel.SetText(challengeData.GetName());
				colourisedWidget.color = scenarioColour;
				string description = string.Empty;
				// Pass-play games show the challenge's photo instructions in place of its
				// description.
				if (SingletonMonoBehaviour<StateManager>.Instance.AppState.InPassPlayGame)
				{
					description = challengeData.GetPhotoInstructions();
				}
				else
				{
					description = challengeData.GetDescription();
				}
				challengeDescriptionLabel.SetText(description);
				displayedChallengeId = zChallengeId;
			}
		}
		// The width response refreshes on every call, even when the id is unchanged, and only if
		// it is assigned.
		if (screenWidthResponse != null)
		{
			screenWidthResponse.RefreshView();
		}
	}
}
