/*
 * Forwards each completed permission request's type and resulting state to telemetry as a record
 * request.
 */
using System;

public class PermissionsInputHandler : InputHandler
{

	public void HandleEvent(PermissionRequestCompleteEvent zE)
	{
		SystemInterface.ProcessRequest(new TelemetryRecordPermissionResultRequest(zE.Type, zE.State));
	}

}
