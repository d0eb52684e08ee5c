/// <summary>
/// Carries one eAppPermissionType, fixed at construction, to the permissions processor. The sealed
/// handshake selects the overload for this type.
/// </summary>
public class EnsureDevicePermissionRequest : PermissionsRequest
{
  public EnsureDevicePermissionRequest(eAppPermissionType zType)
  {
    Type = zType;
  }

  public eAppPermissionType Type { get; private set; }

  //----------------------------------------------------
  public sealed override void PerformProcessorHandshake(PermissionsRequestProcessor zRequestProcessor)
  {
    zRequestProcessor.ProcessRequest(this);
  }
}
