/*
 * Shows the question of a writing-type user creation. RefreshCreation hides the view for any other
 * challenge type. Otherwise it casts the state to the writing state and puts its question text,
 * passed through the long-word breaker, into the label.
 */
using JetBrains.Annotations;
using UnityEngine;

public class UgcWritingCreationVisualsView : UgcBaseCreationVisualsView
{
	[UnityEngine.SerializeField]
	private UILabel questionLabel;

	public void RefreshCreation(eUgcChallengeType zCreationType, UgcCompleteCreationState zChallengeState)
	{
		bool allowDisplay = (zCreationType == eUgcChallengeType.WRITING);
		gameObject.EnsureActive(allowDisplay);
		if (!allowDisplay) { return; }

		UgcCompleteWritingCreationState writingState = GetWritingState(zChallengeState);
		string questionTextState = writingState.QuestionText;
		string formattedText = GuiInputFieldHelper.BreakDownLongWords(questionTextState);
		SetLabel(formattedText);
	}

	private UgcCompleteWritingCreationState GetWritingState(UgcCompleteCreationState zChallengeState)
	{
		return zChallengeState as UgcCompleteWritingCreationState;
	}

	private void SetLabel(string zQuestionText)
	{
		questionLabel.text = zQuestionText;
	}
}
