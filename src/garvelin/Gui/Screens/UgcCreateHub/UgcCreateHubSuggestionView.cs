/// <summary>
/// Spotlight panel for the suggested challenge of a type: after showing its visuals, it reads the
/// current suggestion's challenge id and passes it to the ticket as a new challenge and to the card
/// with the suggestion heading.
/// </summary>
public class UgcCreateHubSuggestionView : UgcCreateHubSubSpotlightView
{
	protected override void Show(eUgcChallengeType zChallengeType)
	{
		base.Show(zChallengeType);
		string suggestion = GetSuggestion(zChallengeType);
		RefreshTicketView(false, suggestion);
		RefreshScenarioCard(suggestion, true);
	}

	private string GetSuggestion(eUgcChallengeType zChallengeType)
	{
		UgcChallengeSuggestionStateContainer challengeSuggestions = SingletonMonoBehaviour<StateManager>.Instance.UGCState.ChallengeSuggestions;
		UgcChallengeSuggestionState suggestionOfType = challengeSuggestions.GetSuggestionOfType(zChallengeType);
		return suggestionOfType.ChallengeId;
	}
}
