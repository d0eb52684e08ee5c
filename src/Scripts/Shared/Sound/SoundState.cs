/*
 * App-level record of which sound events are playing and whether audio is muted. The public
 * members only read the state. The explicitly implemented IWritableSoundState members expose the
 * list itself and a mute setter, so changes go through the writable interface.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

public class SoundState : IWritableSoundState
{
    private List<SoundEvent.eSoundEvent> soundsPlaying;
    private bool muted;

    public SoundState()
    {
        soundsPlaying = new List<SoundEvent.eSoundEvent>();
    }

    public ReadOnlyCollection<SoundEvent.eSoundEvent> SoundsPlaying
    {
        // The wrapper views the current list, so it shows later additions and removals.
        get { return soundsPlaying.AsReadOnly(); }
    }

    public bool Muted { get { return muted; } }

    public bool IsSoundPlaying(SoundEvent.eSoundEvent zSound)
    {
        // Returns true if the event appears at least once; duplicates are not counted.
        return soundsPlaying.Exists(x => x == zSound);
    }

    List<SoundEvent.eSoundEvent> IWritableSoundState.SoundsPlaying
    {
        get { return soundsPlaying; }
        // Replacing the list breaks earlier read-only wrappers, which keep viewing the old list.
        set { soundsPlaying = value; }
    }

    bool IWritableSoundState.Muted
    {
        get { return muted; }
        set { muted = value; }
    }
}
