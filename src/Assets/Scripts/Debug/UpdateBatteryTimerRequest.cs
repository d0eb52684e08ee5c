/*
 * A debug request with no data. Its type alone selects the debug processor's handler.
 */
using UnityEngine;

public class UpdateBatteryTimerRequest : DebugRequest
{
    public UpdateBatteryTimerRequest()
    {
    }

    public override void PerformProcessorHandshake(DebugRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
