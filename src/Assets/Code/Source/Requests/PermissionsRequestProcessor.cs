/// <summary>
/// Forwards permission requests: confirmations, single-permission checks and cancellations go to
/// the permissions worker, system popups and device settings open through DevicePermissionsPlugin
/// directly, and permission results are sent on as telemetry events. Each handler makes one call
/// and keeps no state.
/// </summary>
public class PermissionsRequestProcessor : RequestProcessor {
	public PermissionsRequestProcessor() {
	}

	public void ProcessRequest( EnsureDevicePermissionsRequest zR ) {
		SystemInterface.PermissionsWorker.AppCriticalPermissionsPopupConfirmed();
	}

	public void ProcessRequest( EnsureDevicePermissionRequest zR ) {
		SystemInterface.PermissionsWorker.EnsurePermission( zR.Type );
	}

	public void ProcessRequest( CancelDevicePermissionRequest zR ) {
		SystemInterface.PermissionsWorker.AppPermissionPopupCancelled();
	}

	public void ProcessRequest( OpenSystemPermissionPopupRequest zR ) {
		DevicePermissionsPlugin.RequestPermission( zR.Type );
	}

	public void ProcessRequest( OpenDevicePermissionsRequest zR ) {
		DevicePermissionsPlugin.OpenDeviceSettings();
	}

	public void ProcessRequest( TelemetryRecordPermissionResultRequest zR ) {
		SystemInterface.TelemetryWorker.SendPermissionRequestResultEvent( zR.Type, zR.State );
	}
}
