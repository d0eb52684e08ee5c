/*
 * Fills the spotlight's scenario card for a challenge. It looks up the challenge's scenario, sets
 * the scenario name and a heading on the label container, and then refreshes the card art for that
 * scenario.
 */
using UnityEngine;

public class UgcCreateHubSpotlightScenarioCardView : MonoBehaviour
{
	[SerializeField]
	private UgcCreateHubSpotlightScenarioCardContainerView cardContainer;

	[SerializeField]
	private UgcCreateHubSpotlightScenarioLabelContainerView labelContainer;

	public void RefreshView(string zChallengeId, bool zShowSuggestion)
	{
		UGCChallengeData challenge = SingletonMonoBehaviour<UGCChallengeDataList>.Instance.GetChallenge(zChallengeId);
		Scenario.eScenarioType scenario = challenge.Scenario;
		string scenarioNameId = SingletonMonoBehaviour<ScenarioDataManager>.Instance.GetScenarioNameId(scenario);
		labelContainer.SetScenarioText(scenarioNameId);
		string zHeadingTextId;
		// The flag picks the heading text id: the suggested heading for a suggestion, and the
		// continue-existing heading otherwise.
		if (zShowSuggestion)
		{
			zHeadingTextId = "SuggestedChallengeHeader";
		}
		else
		{
			zHeadingTextId = "ContinueExistingChallengeHeader";
		}
		labelContainer.SetHeadingText(zHeadingTextId);
		cardContainer.RefreshCard(scenario);
	}
}
