/// <summary>
/// Carries a sound event, a fade duration and a delay to the sound processor. Both floats default
/// to 0, so passing only the event gives FadeDuration 0 and Delay 0.
/// </summary>
public class SoundPlayRequest : SoundRequest
{
  //----------------------------------------------------
  public SoundPlayRequest(SoundEvent.eSoundEvent zSoundEvent, float zFadeDuration = 0f, float zDelay = 0f)
  {
    soundEvent = zSoundEvent;

    FadeDuration = zFadeDuration;

    Delay = zDelay;
  }

  public SoundEvent.eSoundEvent soundEvent { get; private set; }
  public float FadeDuration { get; private set; }
  public float Delay { get; private set; }

  //----------------------------------------------------
  public sealed override void PerformProcessorHandshake(SoundRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
