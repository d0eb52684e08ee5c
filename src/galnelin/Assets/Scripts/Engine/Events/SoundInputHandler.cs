/// <summary>
/// Maps sound events from timelines, animations and relayers onto play, stop and pause requests.
/// Timeline and relayer events share one action dispatcher that plays or stops with zero fade and
/// pauses or unpauses. Fade events honour their FadeDuration, but only for PLAY and STOP.
/// </summary>
public class SoundInputHandler : InputHandler
{
	public void HandleEvent(TimelineSoundEventArgs zE)
	{
		HandleActionSoundEvents(zE.SoundType, zE.Sound);
	}

	public void HandleEvent(AnimationSoundEventArgs zE)
	{
		// Animation events carry no action, so they always play, with zero for both numeric
		// arguments.
		SystemInterface.ProcessRequest(new SoundPlayRequest(zE.Sound, 0, 0));
	}

	public void HandleEvent(RelayerSoundEventArgs zE)
	{
		HandleActionSoundEvents(zE.SoundAction, zE.Sound);
	}

	public void HandleEvent(RelayerFadeSoundEventArgs zE)
	{
		switch (zE.SoundAction)
		{
			case eSoundAction.PLAY:
				SystemInterface.ProcessRequest(new SoundPlayRequest(zE.Sound, zE.FadeDuration, 0));
				break;
			case eSoundAction.STOP:
				SystemInterface.ProcessRequest(new SoundStopRequest(zE.Sound, zE.FadeDuration));
				break;
			// Pause and unpause have no fade form, so for fade events they are ignored along with
			// any unknown action.
			case eSoundAction.PAUSE:
			case eSoundAction.UNPAUSE:
			default:
				break;

		}
	}

	/// <summary>
	/// Each action maps to one request, and unknown actions send nothing.
	/// </summary>
	private void HandleActionSoundEvents(eSoundAction zSoundAction, SoundEvent.eSoundEvent zSound)
	{
		switch (zSoundAction)
		{
			case eSoundAction.PLAY:
				SystemInterface.ProcessRequest(new SoundPlayRequest(zSound, 0, 0));
				break;
			case eSoundAction.STOP:
				SystemInterface.ProcessRequest(new SoundStopRequest(zSound, 0));
				break;
			case eSoundAction.PAUSE:
				SystemInterface.ProcessRequest(new SoundPauseRequest(zSound, eSoundPauseAction.PAUSE));
				break;
			case eSoundAction.UNPAUSE:
				SystemInterface.ProcessRequest(new SoundPauseRequest(zSound, eSoundPauseAction.UNPAUSE));
				break;
			default:
				break;
		}
	}
}
