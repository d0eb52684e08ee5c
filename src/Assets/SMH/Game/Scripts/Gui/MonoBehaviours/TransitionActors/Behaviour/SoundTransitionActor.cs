/*
 * Plays one sound event per transition. Initialise sets the transition state directly and does not
 * call base.Initialise. The first proportion update sends the configured sound and action to the
 * sound callback. Later updates do nothing until Initialise or HandleCannotPlay clears sentEvent.
 */
using Sony.Zendavik.TransitionEngine;
using JetBrains.Annotations;
using UnityEngine;

public class SoundTransitionActor : TransitionActor
{
	[SerializeField]
	private SoundEvent.eSoundEvent sound;

	[SerializeField]
	private eSoundAction soundType;

	private bool sentEvent;

	/// <summary>
	/// SendSoundEvent reads this virtual property rather than the field, so a subclass can supply a
	/// different sound.
	/// </summary>
	protected virtual SoundEvent.eSoundEvent Sound
	{
		get { return sound; }
	}

	public override void Initialise(bool zShow)
	{
		if (zShow)
		{
			transition.SetState(TransitionState.eState.TRANSITIONING_IN);
		}
		else
		{
			transition.SetState(TransitionState.eState.TRANSITIONING_OUT);
		}

		sentEvent = false;
	}

	protected override void HandleTransitionProportionChange(float zProp)
	{
		if (sentEvent)
		{
			return;
		}

		SendSoundEvent();
	}

	protected override void HandleCannotPlay()
	{
		sentEvent = false;
	}

	private void SendSoundEvent()
	{
		SingletonMonoBehaviour<SoundCallback>.Instance.HandleSound(Sound, soundType);
		sentEvent = true;
	}

	protected override bool IsTargetNull()
	{
		return false;
	}
}
