using UnityEngine;

/// <summary>
/// Plays the transition from start to end over and over. After the transition completes, the transition is reset to the beginning, and plays forward from there. Attach a TransitionController for the GameObject with this view component. 
/// </summary>
public class LoopingAnimationView : MonoBehaviour 
{
	#region variables
	
	[SerializeField]
	private TransitionController transitionController = null;

	private bool startAgain;
	private float timeBeyondCompletion;
	
	#endregion
	
	#region functions

	public void BeforeFirstRefresh()
	{
		startAgain = false;
		transitionController.Initialise(false);
	}
	
	/// <summary>
	/// Refreshes the view.
	/// </summary>
	public void RefreshView()
	{
		if(startAgain)
		{
			// The restart runs on the frame after completion, then the time carried over is
			// applied.
			transitionController.Initialise(false);
			
			if(timeBeyondCompletion > 0)
			{
				transitionController.Timeline.UpdateTransition(true, timeBeyondCompletion);
			}
			
			startAgain = false;
		}
		
		// Example: duration 2 s at proportion 0.75 leaves 0.5 s until finish.
		float remainingTransition = 1 - transitionController.Timeline.TransitionProportion;
		
		float timeUntilFinish = transitionController.Timeline.TransitionDuration * remainingTransition;
		
		float timeDelta = Time.deltaTime;
		
		if(timeDelta < timeUntilFinish)
		{
			transitionController.Timeline.UpdateTransition(true, timeDelta);
		}
		else
		{
			// Leftover frame time is carried into the next loop so the period does not drift.
			// Example: delta 0.1 s with 0.04 s left carries 0.06 s.
			timeBeyondCompletion = timeDelta - timeUntilFinish;
			
			transitionController.Timeline.UpdateTransition(true, timeUntilFinish);
			startAgain = true;
		}
	}
	
	#endregion
}
