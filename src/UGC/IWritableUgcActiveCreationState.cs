/// <summary>
/// State of the creation in progress: its genesis, stage, UGC id and challenge id.
/// </summary>
public interface IWritableUgcActiveCreationState
{
    eUgcCreationGenesis Genesis { get; set; }
    eUgcActiveCreationStage Stage { get; set; }

    string UGCId { get; set; }
    string ChallengeId { get; set; }
}
