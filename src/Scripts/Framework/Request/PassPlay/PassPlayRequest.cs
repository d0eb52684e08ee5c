/// <summary>
/// Base for pass-play requests. The sealed handshake gives every subclass to the system as this
/// type, and each subclass then implements the second overload to dispatch itself.
/// </summary>
public abstract class PassPlayRequest : Request
{
  //----------------------------------------------------
  public sealed override void PerformProcessorHandshake(RequestProcessorSystem zSystem)
  {
    zSystem.ProcessRequest(this);
  }

  public abstract void PerformProcessorHandshake(PassPlayRequestProcessor zProcessor);
}
