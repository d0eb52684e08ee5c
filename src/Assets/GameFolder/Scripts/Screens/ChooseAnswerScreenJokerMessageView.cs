/*
 * Shows or hides the joker message through one transition controller, initialised with false and
 * then driven each refresh by the requested visibility.
 */
using UnityEngine;

public class ChooseAnswerScreenJokerMessageView : MonoBehaviour
{
	[SerializeField]
	private TransitionController jokeringMessageTransitionController;

	public void BeforeFirstRefresh()
	{
		jokeringMessageTransitionController.Initialise(false);
	}

	public void RefreshView(bool zShouldBeVisible)
	{
		jokeringMessageTransitionController.UpdateTransition(zShouldBeVisible);
	}
}
