/*
 * A finished writing. The constructor fixes the type to WRITING and stores the final question
 * text. The parameterless constructor leaves every field at its default so the serializer can fill
 * it, and it is marked Obsolete so that calls from code get flagged.
 */
using UnityEngine;
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class UgcCompleteWritingCreationState : UgcCompleteCreationState, IWritableUgcCompleteWritingCreationState
{
    public UgcCompleteWritingCreationState(string zUGCId, string zChallengeId, string zQuestionText) : base(zUGCId, zChallengeId, eUgcChallengeType.WRITING)
    {
        this.questionText = zQuestionText;
    }

    //Should be able to be automatically deserialized
    [System.Obsolete("Serialization only")]
	public UgcCompleteWritingCreationState() {}

    /// <summary>
    /// Stored exactly as given; nothing here checks it against the localised default text, since
    /// that check runs on the active writing state.
    /// </summary>
    [JsonProperty]
    private string questionText;
    public string QuestionText { get { return this.questionText; } }
    string IWritableUgcCompleteWritingCreationState.QuestionText
    {
        get
        {
            return this.questionText;
        }
        set
        {
            this.questionText = value;
        }
    }
}
