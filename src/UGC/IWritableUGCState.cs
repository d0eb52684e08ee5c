/// <summary>
/// A writable UGC store. Completed creations are added as objects and found or removed by string
/// id. It also holds the shelved creations, the challenge suggestions and a time-picker timestamp.
/// </summary>
public interface IWritableUGCState
{
    void AddCompleteCreation(UgcCompleteCreationState zChallengeState);
    void RemoveCompleteCreation(string zId);
    IWritableUgcCompleteCreationState GetCompletedCreation(string zId);

    IWritableUgcShelvedCreationStateContainer ShelvedCreations { get; set; }
    IWritableUgcChallengeSuggestionStateContainer ChallengeSuggestions { get; set; }

    UGCDateTime TimePickerLastOpened { get; set; }

    void RebuildCache();
}
