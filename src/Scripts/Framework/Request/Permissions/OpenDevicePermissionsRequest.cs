/// <summary>
/// Carries no data. The handshake routes it to the permissions processor's matching overload.
/// </summary>
public class OpenDevicePermissionsRequest : PermissionsRequest
{
  public OpenDevicePermissionsRequest()
  {
  }

  public override void PerformProcessorHandshake(PermissionsRequestProcessor zRequestProcessor)
  {
    zRequestProcessor.ProcessRequest(this);
  }
}
