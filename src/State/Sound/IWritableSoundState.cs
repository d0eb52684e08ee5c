/*
 * Writable sound state: the list of sound events playing and a mute flag.
 */
using System.Collections.Generic;

public interface IWritableSoundState
{
    List<SoundEvent.eSoundEvent> SoundsPlaying
    {
        get;
        set;
    }

    bool Muted
    {
        get;
        set;
    }
}
