/// <summary>
/// Base for permission requests. The sealed handshake gives every subclass to the system as this
/// type, and each subclass implements the second overload.
/// </summary>
public abstract class PermissionsRequest : Request
{
  //----------------------------------------------------
  public sealed override void PerformProcessorHandshake(RequestProcessorSystem zSystem)
  {
    zSystem.ProcessRequest(this);
  }

  //----------------------------------------------------
  public abstract void PerformProcessorHandshake(PermissionsRequestProcessor zRequestProcessor);
}
