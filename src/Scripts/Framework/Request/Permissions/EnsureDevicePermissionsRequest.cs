/// <summary>
/// Unlike EnsureDevicePermissionRequest, it carries no permission type. The sealed handshake routes
/// it to its own processor overload.
/// </summary>
public class EnsureDevicePermissionsRequest : PermissionsRequest
{
  public EnsureDevicePermissionsRequest()
  {
  }

  //----------------------------------------------------
  public sealed override void PerformProcessorHandshake(PermissionsRequestProcessor zRequestProcessor)
  {
    zRequestProcessor.ProcessRequest(this);
  }
}
