/*
 * Suggested challenges, one slot for drawing and one for writing. The abstract base stores only a
 * challenge id, and each concrete subclass fixes its type. GetSuggestionOfType hands out the
 * stored suggestion. When the slot is empty, it first asks UgcChallengeSuggestionHelper for the
 * next challenge, stores a new suggestion, and writes the UGC state to disk through
 * DebugUGCStateJSONTool. The slots can also be replaced directly through the writable interface.
 */
using UnityEngine;
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public abstract class UgcChallengeSuggestionState : SaveableState, IWritableUgcChallengeSuggestionState
{
    public abstract eUgcChallengeType ChallengeType { get; }

    /// <summary>
    /// There is no parameterless constructor, so every suggestion is created with a challenge id;
    /// subclasses pass theirs straight through.
    /// </summary>
    public UgcChallengeSuggestionState(string zChallengeId)
    {
        this.challengeId = zChallengeId;
    }

    [JsonProperty]
    private string challengeId;
    public string ChallengeId { get { return this.challengeId; } }
    string IWritableUgcChallengeSuggestionState.ChallengeId
    {
        get
        {
            return this.challengeId;
        }
        set
        {
            challengeId = value;
        }
    }
}

[JsonObject(MemberSerialization.OptIn)]
public class UgcChallengeSuggestionStateContainer : SaveableState, IWritableUgcChallengeSuggestionStateContainer
{
    /// <summary>
    /// Each slot stays null until it is first requested or set through the writable interface.
    /// </summary>
    [JsonProperty]
    private UgcDrawingChallengeSuggestionState drawingChallengeSuggestion;
    [JsonProperty]
    private UgcWritingChallengeSuggestionState writingChallengeSuggestion;

    public UgcDrawingChallengeSuggestionState DrawingChallengeSuggestion
    {
        get
        {
            return this.drawingChallengeSuggestion;
        }
    }

    public UgcWritingChallengeSuggestionState WritingChallengeSuggestion
    {
        get
        {
            return this.writingChallengeSuggestion;
        }
    }

    UgcDrawingChallengeSuggestionState IWritableUgcChallengeSuggestionStateContainer.UgcDrawingChallengeSuggestionState
    {
        get
        {
            return this.drawingChallengeSuggestion;
        }
        set
        {
            this.drawingChallengeSuggestion = value;
        }
    }

    UgcWritingChallengeSuggestionState IWritableUgcChallengeSuggestionStateContainer.UgcWritingChallengeSuggestionState
    {
        get
        {
            return this.writingChallengeSuggestion;
        }
        set
        {
            this.writingChallengeSuggestion = value;
        }
    }

    /// <summary>
    /// Returns a suggestion state for the zChallengeType. If the suggestion is null, a suggestion will be generated, and returned.
    /// </summary>
    /// <returns>The suggestion of type.</returns>
    /// <param name="zChallengeType">Z challenge type.</param>
    public UgcChallengeSuggestionState GetSuggestionOfType(eUgcChallengeType zChallengeType)
    {
        // An existing suggestion is returned as it is, without advancing; only a null slot
        // triggers generation. For example, two calls for DRAWING in a row return the same object
        // and advance the helper only once.
        switch(zChallengeType)
        {
            case eUgcChallengeType.DRAWING:
                if(this.drawingChallengeSuggestion == null)
                {
                    SetSuggestionWhenNull(eUgcChallengeType.DRAWING);
                }
                return this.drawingChallengeSuggestion;
            case eUgcChallengeType.WRITING:
                if(this.writingChallengeSuggestion == null)
                {
                    SetSuggestionWhenNull(eUgcChallengeType.WRITING);
                }
                return this.writingChallengeSuggestion;
        }

        // Any other challenge type is logged and gets null, with no generation.
        zChallengeType.LogUnhandledError();
        return null;
    }

    private void SetSuggestionWhenNull(eUgcChallengeType zChallengeType)
    {
        // MoveToNextChallenge is called before the type is checked, so it runs even when the
        // switch ends in the default case.
        UGCChallengeInfo challengeInfo = UgcChallengeSuggestionHelper.MoveToNextChallenge(zChallengeType);
        
        switch(zChallengeType)
        {
            case eUgcChallengeType.DRAWING:
                this.drawingChallengeSuggestion = new UgcDrawingChallengeSuggestionState(challengeInfo.ChallengeId);
                break;
            case eUgcChallengeType.WRITING:
                this.writingChallengeSuggestion = new UgcWritingChallengeSuggestionState(challengeInfo.ChallengeId);
                break;
            default:
                zChallengeType.LogUnhandledError();
                break;
        }

        // SaveState serialises StateManager's current UGCState, not this object, so the new
        // suggestion reaches disk only if this container belongs to that state. Each fill is
        // followed by a full file write.
        SingletonMonoBehaviour<DebugUGCStateJSONTool>.Instance.SaveState();
    }
}

[JsonObject(MemberSerialization.OptIn)]
public class UgcDrawingChallengeSuggestionState : UgcChallengeSuggestionState
{
    /// <summary>
    /// Only fixes ChallengeType to DRAWING; all data lives in the base.
    /// </summary>
    public UgcDrawingChallengeSuggestionState(string zChallengeId) : base(zChallengeId) { }

    public override eUgcChallengeType ChallengeType 
    {
        get
        {
            return eUgcChallengeType.DRAWING;
        }
    }
}

[JsonObject(MemberSerialization.OptIn)]
public class UgcWritingChallengeSuggestionState : UgcChallengeSuggestionState
{
    /// <summary>
    /// Only fixes ChallengeType to WRITING; all data lives in the base.
    /// </summary>
    public UgcWritingChallengeSuggestionState(string zChallengeId) : base(zChallengeId) { }

    public override eUgcChallengeType ChallengeType 
    {
        get
        {
            return eUgcChallengeType.WRITING;
        }
    }
}
