/// <summary>
/// Sound input argument that carries a single sound event. Its handshake passes itself to the
/// SoundInputHandler.
/// </summary>
public class AnimationSoundEventArgs : SoundEventArgs
{
    public AnimationSoundEventArgs(SoundEvent.eSoundEvent zSoundEvent)
    {
        Sound = zSoundEvent;
    }

    public SoundEvent.eSoundEvent Sound { get; private set; }

    public override void PerformInputHandlerHandshake(
        SoundInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
