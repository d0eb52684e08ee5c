/*
 * An in-progress writing creation: ChallengeType is fixed to WRITING, and it carries the question
 * text. UgcHelper checks that text before the creation is shelved.
 */
using UnityEngine;
using Newtonsoft.Json;

[System.Serializable]
[JsonObject(MemberSerialization.OptIn)]
public class UgcActiveWritingCreationState : UgcActiveCreationState, IWritableUgcActiveWritingCreationState
{
    public override eUgcChallengeType ChallengeType { get { return eUgcChallengeType.WRITING; } }

    /// <summary>
    /// Starting with an empty string rather than null means a fresh writing fails
    /// IsWritingUgcCreationValid, so ShouldCreationBeShelved returns false for it.
    /// </summary>
    public UgcActiveWritingCreationState()
    {
        this.questionText = string.Empty;
    }

    [JsonProperty]
    private string questionText;
    public string QuestionText { get { return this.questionText; } }
    string IWritableUgcActiveWritingCreationState.QuestionText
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
