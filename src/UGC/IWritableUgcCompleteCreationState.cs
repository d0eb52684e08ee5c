/// <summary>
/// A completed creation: its ids, when it was last modified and how many times it was used in party
/// games.
/// </summary>
public interface IWritableUgcCompleteCreationState
{
    string UGCId { get; set; }
    string ChallengeId { get; set; }
    UGCDateTime LastModified { get; set; }
    int NumTimesUsedInPartyGame { get; set; }
}
