/// <summary>
/// A shelved creation, identified by its challenge id and UGC id.
/// </summary>
public interface IWritableUgcShelvedCreationState
{
    string ChallengeId { get; set; }
    string UGCId { get; set; }
}
