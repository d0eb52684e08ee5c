/// <summary>
/// Sound input argument that pairs a sound event with an eSoundAction, both fixed at construction.
/// Its handshake passes itself to the SoundInputHandler typed as this class.
/// </summary>
public class RelayerSoundEventArgs : SoundEventArgs
{
    public RelayerSoundEventArgs(
        SoundEvent.eSoundEvent zSound,
        eSoundAction zSoundAction)
    {
        Sound = zSound;
        SoundAction = zSoundAction;
    }

    public SoundEvent.eSoundEvent Sound { get; private set; }
    public eSoundAction SoundAction { get; private set; }

    public override void PerformInputHandlerHandshake(
        SoundInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
