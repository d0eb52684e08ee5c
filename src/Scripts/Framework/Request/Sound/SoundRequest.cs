/// <summary>
/// Base for sound requests. The sealed handshake gives every subclass to the system as this type,
/// and each subclass implements the second overload.
/// </summary>
public abstract class SoundRequest : Request
{
  //----------------------------------------------------
  public sealed override void PerformProcessorHandshake(RequestProcessorSystem zSystem)
  {
    zSystem.ProcessRequest(this);
  }

  //----------------------------------------------------
  public abstract void PerformProcessorHandshake(SoundRequestProcessor zProcessor);
}
