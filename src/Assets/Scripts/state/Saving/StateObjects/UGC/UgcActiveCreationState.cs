using UnityEngine;
using Newtonsoft.Json;

/// <summary>
/// Base for an in-progress creation. With OptIn only [JsonProperty] fields are saved, so
/// ChallengeType is never written and always comes from the subclass.
/// </summary>
[System.Serializable]
[JsonObject(MemberSerialization.OptIn)]
public abstract class UgcActiveCreationState : SaveableState, IWritableUgcActiveCreationState
{
    public abstract eUgcChallengeType ChallengeType { get; }

    [JsonProperty]
    private eUgcCreationGenesis genesis;
    /// <summary>
    /// The public members are read-only. Changes go through the explicit
    /// IWritableUgcActiveCreationState implementation.
    /// </summary>
    public eUgcCreationGenesis Genesis { get { return this.genesis; } }
    eUgcCreationGenesis IWritableUgcActiveCreationState.Genesis
    {
        get
        {
            return this.genesis;
        }
        set
        {
            this.genesis = value;
        }
    }

    [JsonProperty]
    private eUgcActiveCreationStage stage;
    public eUgcActiveCreationStage Stage { get { return this.stage; } }
    eUgcActiveCreationStage IWritableUgcActiveCreationState.Stage
    {
        get
        {
            return this.stage;
        }
        set
        {
            this.stage = value;
        }
    }

    //For an initial creation we need some sort of GUID BEFORE we've created the next challenge in rotation
    [JsonProperty]
    private string ugcId;
    public string UGCId { get { return this.ugcId; } }
    string IWritableUgcActiveCreationState.UGCId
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

    //We need to know what challenge this is a creation for, in case the user wants to
    //come back to this challenge
    [JsonProperty]
    private string challengeId;
    public string ChallengeId { get { return this.challengeId; } }
    string IWritableUgcActiveCreationState.ChallengeId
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

    /// <summary>
    /// Copies the four base fields into zState, which is the target. Fields declared in subclasses
    /// are not copied here.
    /// </summary>
    protected void Clone(UgcActiveCreationState zState)
    {
        zState.genesis = this.genesis;
        zState.stage = this.stage;
        zState.ugcId = this.ugcId;
        zState.challengeId = this.challengeId;
    }
}
