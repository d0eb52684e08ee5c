/*
 * Shows the shelved writing creation's question in a label, with long words broken up by
 * GuiInputFieldHelper first. The label is blanked and hidden on BeforeFirstRefresh, on
 * DiscardQuestionText and on disable.
 */
using UnityEngine;


public class UgcShelvedWritingCreationView : MonoBehaviour
{
	[SerializeField] private UILabel questionTextLabel;

	public void BeforeFirstRefresh()
	{
		DisplayBlankQuestion();
	}

	public void RefreshView()
	{
		UgcShelvedCreationStateContainer shelvedCreations = SingletonMonoBehaviour<StateManager>.Instance.UGCState.ShelvedCreations;
		// Without a shelved writing creation, the label keeps whatever it last showed.
		if (shelvedCreations.HasAShelvedWritingCreation)
		{
			string questionText = shelvedCreations.ShelvedWritingCreation.QuestionText;
			string brokenDownText = GuiInputFieldHelper.BreakDownLongWords(questionText);
			DisplayQuestion(brokenDownText);
		}
	}

	public void DiscardQuestionText()
	{
		DisplayBlankQuestion();
	}

	protected virtual void OnDisable()
	{
		DisplayBlankQuestion();
	}

	private void DisplayQuestion(string zQuestionText)
	{
		questionTextLabel.text = zQuestionText;
		GarvelinGameObjectExtensions.EnsureActive(questionTextLabel.gameObject, true);
	}

	/// <summary>
	/// Clears the text and hides the label together, so no stale question is left on an inactive
	/// label.
	/// </summary>
	private void DisplayBlankQuestion()
	{
		questionTextLabel.text = string.Empty;
		GarvelinGameObjectExtensions.EnsureActive(questionTextLabel.gameObject, false);
	}
}
