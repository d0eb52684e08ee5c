/// <summary>
/// Carries no data. The sealed handshake routes it to the sound processor's overload for this type.
/// </summary>
public class SoundReloadStreamAudioRequest : SoundRequest
{
  public SoundReloadStreamAudioRequest()
  {
  }

  //----------------------------------------------------
  public sealed override void PerformProcessorHandshake(SoundRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
