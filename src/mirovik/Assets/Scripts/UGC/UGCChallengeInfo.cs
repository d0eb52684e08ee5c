/// <summary>
/// Sort record for one challenge: the id, fixed at construction, plus a usage count and latest
/// modification time that both start at 0.
/// </summary>
public class UGCChallengeInfo
{
    public UGCChallengeInfo(string zChallengeId)
    {
        challengeId = zChallengeId;
        numOccurrences = 0;
        lastModified = 0;
    }

    public string ChallengeId
    {
        get { return challengeId; }
    }

    string challengeId;
    public int numOccurrences;
    public long lastModified;
}
