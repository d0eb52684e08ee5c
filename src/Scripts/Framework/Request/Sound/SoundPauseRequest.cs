/// <summary>
/// Carries a sound event and an eSoundPauseAction, both fixed at construction, to a
/// SoundRequestProcessor through the handshake's overload for this type.
/// </summary>
public class SoundPauseRequest : SoundRequest
{
  public SoundPauseRequest(SoundEvent.eSoundEvent zSound, eSoundPauseAction zAction)
  {
    Sound = zSound;
    Action = zAction;
  }

  public SoundEvent.eSoundEvent Sound { get; private set; }
  public eSoundPauseAction Action { get; private set; }

  //----------------------------------------------------
  public override void PerformProcessorHandshake(SoundRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
