/// <summary>
/// Passes sound requests to the sound worker, one call each: play with delay and fade, play by
/// event name at a fill proportion, stop with fade, mute, and reload streamed audio. Pause and
/// partial-mute requests switch on their action, choosing between two worker calls; any other
/// action value does nothing. Partial mute hands its exception list to the worker.
/// </summary>
public class SoundRequestProcessor : RequestProcessor {
	public SoundRequestProcessor() {
	}

	public void ProcessRequest( SoundPlayRequest zR ) {
		SystemInterface.SoundWorker.PlaySound( zR.soundEvent, zR.Delay, zR.FadeDuration );
	}

	public void ProcessRequest( SoundPlayAtPropRequest zR ) {
		SystemInterface.SoundWorker.PlaySoundAtProp( zR.SoundEventName, zR.FillProportion, zR.FadeDuration );
	}

	public void ProcessRequest( SoundStopRequest zR ) {
		SystemInterface.SoundWorker.StopSound( zR.soundEvent, zR.FadeDuration );
	}

	public void ProcessRequest( SoundPauseRequest zR ) {
		switch ( zR.Action ) {
		case eSoundPauseAction.PAUSE:
			SystemInterface.SoundWorker.PauseSound( zR.Sound );
			break;
		case eSoundPauseAction.UNPAUSE:
			SystemInterface.SoundWorker.UnPauseSound( zR.Sound );
			break;
		}
	}

	public void ProcessRequest( SoundSetMuteRequest zR ) {
		SystemInterface.SoundWorker.SetMute( zR.Mute );
	}

	public void ProcessRequest( SoundSetPartialMuteRequest zR ) {
		switch ( zR.Type ) {
		case eSoundSetPartialMuteType.MUTE:
			SystemInterface.SoundWorker.StartPartialMute( zR.Exceptions );
			break;
		case eSoundSetPartialMuteType.UN_MUTE:
			SystemInterface.SoundWorker.EndPartialMute();
			break;
		}
	}

	public void ProcessRequest( SoundReloadStreamAudioRequest zR ) {
		SystemInterface.SoundWorker.ReloadStreamAudio();
	}
}
