/// <summary>
/// Carries a sound event and a fade duration, which defaults to 0, to the sound processor. The
/// sealed handshake picks the overload for this type.
/// </summary>
public class SoundStopRequest : SoundRequest
{
  public SoundStopRequest(SoundEvent.eSoundEvent zSoundEvent, float zFadeDuration = 0f)
  {
    soundEvent = zSoundEvent;

    FadeDuration = zFadeDuration;
  }

  public SoundEvent.eSoundEvent soundEvent { get; private set; }
  public float FadeDuration { get; private set; }

  //----------------------------------------------------
  public sealed override void PerformProcessorHandshake(SoundRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
