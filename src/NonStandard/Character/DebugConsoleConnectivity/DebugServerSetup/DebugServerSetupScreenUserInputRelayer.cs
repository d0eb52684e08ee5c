/// <summary>
/// Relays the setup area's start-button click as two input events in a fixed order: first the
/// chosen connectivity config, then a connect request.
/// </summary>
public class DebugServerSetupScreenUserInputRelayer :
    GuiUserInputRelayer<DebugServerSetupScreenDeviceSpecificUserInputs, DebugServerSetupScreenSharedUserInputs>
{
    protected virtual void Awake()
    {
        RegisterHandlers();
    }

    public void HandleStartButtonClicked(DebugConsoleConnectivityConfig zE)
    {
        // The config event goes out first, so handlers already have the config when the connect
        // event arrives.
        userInputEvent.Trigger(new DebugConsoleConnectivityConfigEventArgs(zE));
        userInputEvent.Trigger(new DebugServerSetupConnectEventArgs());
    }

    private void RegisterHandlers()
    {
        DebugServerSetupScreenSharedUserInputs inputs = SharedInputs;
        inputs.setupView.StartButtonClicked.RegisterListener(HandleStartButtonClicked);
    }
}
