/// <summary>
/// Records sound activity in the app-wide sound state through its writable interface. Start and
/// finish add or remove an event in the playing list, and a mute change is also copied into
/// telemetry.
/// </summary>
public class SoundController
{
    private SoundState State { get { return StateManager.Instance.AppState.SoundState; } }
    private IWritableSoundState Writable { get { return State; } }

    public void SoundStarted(SoundEvent.eSoundEvent zSoundEvent)
    {
        // The list accepts duplicates, so an event started twice stays listed until it has
        // finished twice.
        Writable.SoundsPlaying.Add(zSoundEvent);
    }

    public void SoundFinished(SoundEvent.eSoundEvent zSoundEvent)
    {
        Writable.SoundsPlaying.Remove(zSoundEvent);
    }

    public void SetMuteState(bool zIsMuted)
    {
        Writable.Muted = zIsMuted;
        StateManager.Instance.WritableAppTelemetryState.IsAudioMuted = zIsMuted;
    }
}
