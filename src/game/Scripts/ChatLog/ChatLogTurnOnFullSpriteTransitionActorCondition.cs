/*
 * Lets the transition play whatever the app's state, because CanPlay returns true unconditionally.
 */
using UnityEngine;

public class ChatLogTurnOnFullSpriteTransitionActorCondition : TransitionActorCondition
{
	
	private const float FULL_PROGRESS = 1f;
	
	public override bool CanPlay ()
	{
		return true;
	}
	
	private bool CanPlayWithProgress()
	{
		float progress = SingletonMonoBehaviour<SoundRecorder>.Instance.GetCurrentRecordingProportionalProgress();
		if(progress >= FULL_PROGRESS)
		{
			return true;
		}
		
		return false;
	}
}
