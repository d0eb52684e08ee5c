/*
 * Plays a transition on request: a refresh with a new request may re-initialise the controller
 * with false, then advances it toward true, and it keeps advancing on later refreshes while the
 * state is TRANSITIONING_IN.
 */
using UnityEngine;

/// <summary>
/// Looping animation that only plays when there's a request for it.
/// </summary>
public class OnDemandAnimationView : MonoBehaviour
{
	[SerializeField]
	private TransitionController transitionController = null;
	[SerializeField] private bool restartWhilePlaying = true;

	public void BeforeFirstRefresh()
	{
		transitionController.Initialise(false);
	}

	public void RefreshView(bool zNewRequestThisFrame)
	{
		if(zNewRequestThisFrame)
		{
			// With restartWhilePlaying false, a request restarts the transition only once its
			// state has returned to OUT, so repeated requests do not cut a running play short.
			if (transitionController.Timeline.TransitionState == TransitionState.eState.OUT || restartWhilePlaying)
			{
				transitionController.Initialise(false);
			}
		}

		if(zNewRequestThisFrame || transitionController.Timeline.TransitionState == TransitionState.eState.TRANSITIONING_IN)
		{
			transitionController.UpdateTransition(true);
		}
	}
}
