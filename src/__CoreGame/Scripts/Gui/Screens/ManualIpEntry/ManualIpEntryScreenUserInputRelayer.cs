/// <summary>
/// Relays manual IP entry input. Awake registers listeners so that every change and every submit of
/// the IP field raises a submit event with the entered text, and each connect click raises a
/// connect event. All events go out through the inherited userInputEvent.
/// </summary>
public class ManualIpEntryScreenUserInputRelayer : GuiUserInputRelayer<ManualIpEntryScreenDeviceSpecificUserInputs, ManualIpEntryScreenSharedUserInputs>
{
    private void Awake()
    {
        RegisterHandlers();
    }

    private void RegisterHandlers()
    {
        ManualIpEntryScreenDeviceSpecificUserInputs DeviceSpecificInputs = this.DeviceSpecificInputs;
        DeviceSpecificInputs.ipInputField.FieldChangedEvent.RegisterListener(HandleIPInputFieldSubmitted);
        DeviceSpecificInputs.ipInputField.FieldSubmittedEvent.RegisterListener(HandleIPInputFieldSubmitted);
        DeviceSpecificInputs.connectButton.ButtonClickedEvent.RegisterListener(HandleConnectButtonClicked);
    }

    private void HandleConnectButtonClicked()
    {
        userInputEvent.Trigger(new ManualIpEntryScreenConnectButtonClickedEventArgs());
    }

    public void HandleIPInputFieldSubmitted(GuiInputFieldEventArgs zE)
    {
        string ipAddress = zE.EnteredText;

        userInputEvent.Trigger(new ManualIpEntryScreenSubmitIPEventArgs(ipAddress));
    }
}
