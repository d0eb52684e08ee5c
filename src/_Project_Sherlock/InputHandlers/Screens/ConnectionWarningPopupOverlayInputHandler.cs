/// <summary>
/// Handles the buttons on the connection warning popup. Dismiss hands the decision to
/// DialoguePopupOverlaysHelper.CheckConnectionIntent. Help, manual IP and Wi-Fi help each open
/// their own screen and clear the stored console connection. The popup is then closed and the
/// generic click sound plays.
/// </summary>
public class ConnectionWarningPopupOverlayInputHandler : InputHandler
{
    public ConnectionWarningPopupOverlayInputHandler()
    {
    }

    public void HandleEvent(ConnectionWarningButtonEventArgs zE)
    {
        switch (zE.ButtonType)
        {
            case ConnectionWarningButton.eButtonType.DISMISS_OVERLAY:
                DialoguePopupOverlaysHelper.CheckConnectionIntent(SystemInterface);
                break;

            case ConnectionWarningButton.eButtonType.HELP:
                SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.CONNECTION_HELP, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, null, GuiChangeScreenRequest.eChangePriority.NORMAL));
                SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.ClearConnection();
                break;

            case ConnectionWarningButton.eButtonType.MANUAL_IP:
                // The manual IP screen is seeded with the IP held in the connectivity state, read
                // before ClearConnection runs below. The manual IP tutorial is also made active.
                ManualIpEntryScreenInitialConfiguration config = new ManualIpEntryScreenInitialConfiguration(SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.Ip);
                SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.MANUAL_IP_ENTRY, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, config, GuiChangeScreenRequest.eChangePriority.NORMAL));
                SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.MANUAL_IP));
                SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.ClearConnection();
                break;

            case ConnectionWarningButton.eButtonType.HELP_WIFI:
                SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.WIFI_DIRECT, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, null, GuiChangeScreenRequest.eChangePriority.NORMAL));
                SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.ClearConnection();
                break;
        }

        // These run after the switch for every button type, including types with no case.
        SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.CONNECTION_WARNING));
        SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED, 0f, 0f));
    }
}
