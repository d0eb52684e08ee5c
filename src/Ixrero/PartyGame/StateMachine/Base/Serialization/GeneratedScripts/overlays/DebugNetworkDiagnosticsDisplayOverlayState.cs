/*
 * Plain overlay without transitions, so IsOverlayOpen treats it as open whenever present.
 */
using Newtonsoft.Json;

public class DebugNetworkDiagnosticsDisplayOverlayState : GuiOverlayState
{
    public DebugNetworkDiagnosticsDisplayOverlayState()
        : base(eGuiOverlayType.NETWORK_DIAGNOSTICS)
    { }
}
