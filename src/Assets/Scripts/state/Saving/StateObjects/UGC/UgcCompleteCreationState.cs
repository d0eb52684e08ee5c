using UnityEngine;
using Newtonsoft.Json;

/// <summary>
/// Base for a finished creation. ugcId identifies the creation and challengeId ties it to its
/// challenge.
/// </summary>
[JsonObject(MemberSerialization.OptIn)]
public abstract class UgcCompleteCreationState : SaveableState, IWritableUgcCompleteCreationState, IShareableUgcCreation
{
    protected UgcCompleteCreationState(string zUGCId, string zChallengeId, eUgcChallengeType zType)
    {
        this.ugcId = zUGCId;
        this.challengeId = zChallengeId;
        // The constructor stamps the current time as LastModified and starts the party-game count
        // at zero. The parameterless constructor sets none of the fields and leaves them to
        // deserialisation.
        this.lastModified = UGCDateTime.Now;
        this.numTimesUsedInPartyGame = 0;
        this.type = zType;
    }

    [JsonProperty]
    private string ugcId;
    public string UGCId { get { return this.ugcId; } }
    string IWritableUgcCompleteCreationState.UGCId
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

    //The challenge that this UGC creation refers to.
    //Normally UGC width/height is reliant on this!
    //Also storing the challenge GUID allows for this state to be stable against insertions/deletions of other challenges
    //Assumption: UGC challenges will not be deleted entirely (URL needs to stay consistent)
    [JsonProperty]
    private string challengeId;
    public string ChallengeId { get { return this.challengeId; } }
    string IWritableUgcCompleteCreationState.ChallengeId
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
    private UGCDateTime lastModified;
    public UGCDateTime LastModified { get { return this.lastModified; } }
    UGCDateTime IWritableUgcCompleteCreationState.LastModified
    {
        get
        {
            return this.lastModified;
        }
        set
        {
            this.lastModified = value;
        }
    }

    //Used to render specific UGC creations
    [JsonProperty]
    private eUgcChallengeType type;
    public eUgcChallengeType ChallengeType { get { return this.type; } }



    [JsonProperty]
    private int numTimesUsedInPartyGame;
    public int NumTimesUsedInPartyGame { get { return this.numTimesUsedInPartyGame; } }
    int IWritableUgcCompleteCreationState.NumTimesUsedInPartyGame
    {
        get
        {
            return this.numTimesUsedInPartyGame;
        }
        set
        {
            this.numTimesUsedInPartyGame = value;
        }
    }



    //UGC has a thumbnail in the format of the challenge (i.e. different thumbnail sizes/orientation per
    //UGC challenge)

    /// <summary>
    /// All Ugc is supposed to contain the following in common:
    /// A GUID
    /// A challenge GUID (defining which challenge they're in), which allows them to be loaded at ANY TIME
    /// A set of data (different depending on the challenge) used to identify the content (i.e. Image guid, text, etc)
    /// 
    /// Essentially this is a set of content that can be used/rendered/loaded at a set time (after the challenge was created)
    /// This is effectively a Pawn state. Only thing is we need to know what challenge the Pawn is refering to in order to initialise
    /// </summary>
    public UgcCompleteCreationState() {}

    //Used to order UGC creations
    public static int OrderNewestFirst(UgcCompleteCreationState zA, UgcCompleteCreationState zB)
    {
        // The negated comparison sorts newest first, the same ordering as UgcHelper.Sort.
        return -UGCDateTime.Sort(zA.LastModified, zB.LastModified);
    }
}
