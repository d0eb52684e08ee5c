/*
 * Advances the transition toward true on each refresh until its state reads OUT;
 * BeforeFirstRefresh initialises it with false.
 */
using UnityEngine;

public class OneshotAnimationView : MonoBehaviour
{
	[SerializeField]
	private TransitionController transitionController = null;

	public void BeforeFirstRefresh()
	{
		transitionController.Initialise(false);
	}

	public void RefreshView()
	{
		if(transitionController.Timeline.TransitionState != TransitionState.eState.OUT)
		{
			transitionController.UpdateTransition(true);
		}
	}
}
