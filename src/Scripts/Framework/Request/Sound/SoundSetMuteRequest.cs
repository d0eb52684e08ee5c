/// <summary>
/// Carries one mute flag, fixed at construction, to the sound processor's ProcessRequest overload
/// for this type.
/// </summary>
public class SoundSetMuteRequest : SoundRequest
{
  public SoundSetMuteRequest(bool zMute)
  {
    Mute = zMute;
  }

  public bool Mute { get; private set; }

  //----------------------------------------------------
  public override void PerformProcessorHandshake(SoundRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
