/// <summary>
/// Relayer sound argument that adds a fade duration to the sound and action. Its handshake passes
/// `this` with its own static type, so the most specific HandleEvent overload is chosen.
/// </summary>
public class RelayerFadeSoundEventArgs : RelayerSoundEventArgs
{
    public RelayerFadeSoundEventArgs(
        SoundEvent.eSoundEvent zSound,
        eSoundAction zSoundAction,
        float zFadeDuration)
        : base(zSound, zSoundAction)
    {
        FadeDuration = zFadeDuration;
    }

    public float FadeDuration { get; private set; }

    public override void PerformInputHandlerHandshake(
        SoundInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
