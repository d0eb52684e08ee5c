/// <summary>
/// Carries a sound event, a float fill proportion and a fade duration to the sound processor. If
/// the fade argument is omitted it is 0, so a call like (e, 0.5f) has FadeDuration 0.
/// </summary>
public class SoundPlayAtPropRequest : SoundRequest
{
  public SoundPlayAtPropRequest(SoundEvent.eSoundEvent zSoundEvent, float zFillProportion, float zFadeDuration = 0)
  {
    SoundEventName = zSoundEvent;
    FillProportion = zFillProportion;
    FadeDuration = zFadeDuration;
  }

  public float FillProportion { get; private set; }
  public SoundEvent.eSoundEvent SoundEventName { get; private set; }
  public float FadeDuration { get; private set; }

  //----------------------------------------------------
  public override void PerformProcessorHandshake(SoundRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
