/// <summary>
/// Carries a permission type and its eAppPermissionState result, both fixed at construction, to the
/// permissions processor's ProcessRequest overload for this type.
/// </summary>
public class TelemetryRecordPermissionResultRequest : PermissionsRequest
{
  public TelemetryRecordPermissionResultRequest(eAppPermissionType zType, eAppPermissionState zState)
  {
    Type = zType;
    State = zState;
  }

  public eAppPermissionState State { get; private set; }
  public eAppPermissionType Type { get; private set; }

  //----------------------------------------------------
  public override void PerformProcessorHandshake(PermissionsRequestProcessor zRequestProcessor)
  {
    zRequestProcessor.ProcessRequest(this);
  }
}
