/*
 * A preview of the shelved writing. When activated, it takes the shelved writing's question text,
 * passes it through GuiInputFieldHelper.BreakDownLongWords, and shows the result on the label.
 */
using UnityEngine;

public class UgcCreateHubSpotlightWritingCreationView : UgcCreateHubSpotlightCreationView
{
    [SerializeField]
    private UILabel questionLabel;

    /// <summary>
    /// Shows the shelved writing's question text when active.
    /// </summary>
    public override void RefreshCreation(bool zShouldBeActive)
    {
        base.RefreshCreation(zShouldBeActive);

        // When inactive, the method returns early, so the shelved writing state is not read.
        if(!zShouldBeActive)
        {
            return;
        }

        UgcShelvedCreationStateContainer shelvedCreations = SingletonMonoBehaviour<StateManager>.Instance.UGCState.ShelvedCreations;

        UgcShelvedCreationState stateForShelvedCreation = shelvedCreations.GetShelvedCreationOfType(eUgcChallengeType.WRITING);
        // Records the shelved writing's challenge id, for readers of ChallengeId.
        challengeId = stateForShelvedCreation.ChallengeId;

        string questionText = shelvedCreations.ShelvedWritingCreation.QuestionText;
        string breakDownQuestionLabel = GuiInputFieldHelper.BreakDownLongWords(questionText);

        // The processed text, not the raw question, is what the label displays.
        DisplayQuestion(breakDownQuestionLabel);
    }
    
    /// <summary>
    /// Sets the text.
    /// </summary>
    private void DisplayQuestion(string zQuestionText)
    {
        questionLabel.text = zQuestionText;
    }
}
