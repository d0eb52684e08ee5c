/// <summary>
/// Holds the current drawing challenge suggestion and writing challenge suggestion, one of each.
/// </summary>
public interface IWritableUgcChallengeSuggestionStateContainer
{
    UgcDrawingChallengeSuggestionState UgcDrawingChallengeSuggestionState { get; set; }
    UgcWritingChallengeSuggestionState UgcWritingChallengeSuggestionState { get; set; }
}
