/*
 * Base for a creation set aside before it was finished. It holds the UGC id and the challenge id,
 * and each subclass supplies ChallengeType. DebugUGCStateJSONTool's ScrubOldUGC reads ChallengeId
 * and drops any shelved entry whose challenge can no longer be found.
 */
using UnityEngine;
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public abstract class UgcShelvedCreationState : SaveableState, IWritableUgcShelvedCreationState, IShareableUgcCreation
{
    public abstract eUgcChallengeType ChallengeType { get; }

    /// <summary>
    /// The arguments come UGC id first, then challenge id, the reverse of the order the fields are
    /// assigned in; the drawing subclass passes them in the same order.
    /// </summary>
    public UgcShelvedCreationState(string zUgcID, string zChallengeID)
    {
        this.challengeId = zChallengeID;
        this.ugcId = zUgcID;
    }

    [JsonProperty]
    private string challengeId;
    public string ChallengeId { get { return this.challengeId; } }
    string IWritableUgcShelvedCreationState.ChallengeId
    {
        get
        {
            return this.challengeId;
        }
        set
        {
            this.challengeId = value;
        }
    }

    [JsonProperty]
    private string ugcId;
    public string UGCId { get { return this.ugcId; } }
    string IWritableUgcShelvedCreationState.UGCId
    {
        get
        {
            return this.ugcId;
        }
        set
        {
            this.ugcId = value;
        }
    }
}
