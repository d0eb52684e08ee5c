/// <summary>
/// A challenge suggestion, identified only by its challenge id.
/// </summary>
public interface IWritableUgcChallengeSuggestionState
{
    string ChallengeId { get; set; }
}
