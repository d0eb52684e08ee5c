/*
 * A battery display request carrying the battery value to show and a charge state, both fixed at
 * construction. Its handshake is sealed, so subclasses cannot reroute it away from the battery
 * display processor.
 */
using UnityEngine;

public class UpdateBatteryDisplayValueRequest : BatteryDisplayOverlayRequest
{
    public UpdateBatteryDisplayValueRequest( float zBatteryToShow, DebugBatteryLevel.eBatteryChargeState zChargingState )
    {
        BatteryToShow = zBatteryToShow;
        ChargingState = zChargingState;
    }
    public float BatteryToShow { get; private set; }
    public DebugBatteryLevel.eBatteryChargeState ChargingState { get; private set; }

    public sealed override void PerformProcessorHandshake( BatteryDisplayOverlayRequestProcessor zProcessor )
    {
        zProcessor.ProcessRequest( this );
    }
}
