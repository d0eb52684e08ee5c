/*
 * Turns the two connection-help button clicks into input events. Awake subscribes to each button,
 * and each click triggers userInputEvent with a new event object; handlers then tell the two apart
 * through that object's typed handshake.
 */
using iwyu;


public class ConnectionHelpScreenUserInputRelayer :
        GuiUserInputRelayer<ConnectionHelpScreenDeviceSpecificUserInputs, ConnectionHelpScreenSharedUserInputs>
{
    private void Awake()
    {
        RegisterHandlers();
    }


    private void RegisterHandlers()
    {
        // Both buttons must be assigned in the serialized inputs before Awake, because
        // RegisterListener is called on them with no null check.
        ConnectionHelpScreenDeviceSpecificUserInputs inputs = DeviceSpecificInputs;

        inputs.enterIPAddressButton.ButtonClickedEvent.RegisterListener(HandleEnterIPAddressClick);
        inputs.wifiDirectButton.ButtonClickedEvent.RegisterListener(HandleWifiDirectClick);
    }

    private void HandleEnterIPAddressClick()
    {
        userInputEvent.Trigger(new ConnectionHelpScreenIpAddressEventArgs());
    }

    private void HandleWifiDirectClick()
    {
        userInputEvent.Trigger(new ConnectionHelpScreenWiFiDirectEventArgs());
    }
}
