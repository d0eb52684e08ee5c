/*
 * Shows either the shelved-creation panel or the suggestion panel for a challenge type, never
 * both. A shelved creation of that type takes priority and hides the suggestion. The layout width
 * is set after both panels refresh.
 */
using UnityEngine;

public class UgcCreateHubSpotlightView : WidgetLayoutElement
{
	[SerializeField]
	private UgcCreateHubSuggestionView suggestionView;

	[SerializeField]
	private UgcCreateHubShelvedView shelvedView;

	public void RefreshView(eUgcChallengeType zChallengeType, float zDesiredWidth)
	{
		bool flag = IsThereAShelvedCreation(zChallengeType);
		suggestionView.RefreshView(!flag, zChallengeType);
		shelvedView.RefreshView(flag, zChallengeType);
		SetWidth(zDesiredWidth);
	}

	private bool IsThereAShelvedCreation(eUgcChallengeType zChallengeType)
	{
		UgcShelvedCreationStateContainer shelvedCreations = SingletonMonoBehaviour<StateManager>.Instance.UGCState.ShelvedCreations;
		return shelvedCreations.HasAShelvedCreationOfType(zChallengeType);
	}
}
