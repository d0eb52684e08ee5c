/// <summary>
/// Carries an eAppPermissionType, fixed at construction, to the permissions processor's
/// ProcessRequest overload for this type.
/// </summary>
public class OpenSystemPermissionPopupRequest : PermissionsRequest
{
  public OpenSystemPermissionPopupRequest(eAppPermissionType zType)
  {
    Type = zType;
  }

  public eAppPermissionType Type { get; private set; }

  public override void PerformProcessorHandshake(PermissionsRequestProcessor zRequestProcessor)
  {
    zRequestProcessor.ProcessRequest(this);
  }
}
