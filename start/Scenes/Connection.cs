using System.Collections.Generic;
using UnityEngine;

// Scene data of the connection views. Views with a mobile and a tablet layout (TabMo fields) show the mobile
// one (DeviceInformation.DeviceType is MOBILE here); the tablet one is built inactive.
public static partial class AppMaster
{
    static partial void BuildConnectionScenes(GameObject zRoot)
    {
        BuildChoosePS4(SceneBuilder.Get<ChoosePS4ScreenView>());
        BuildConnectSpinner(SceneBuilder.Get<MainMenuScreenView>());
        BuildManualIpEntry(SceneBuilder.Get<ManualIpEntryScreenView>());
        BuildConnectionWarning(SceneBuilder.Get<ConnectionWarningPopupOverlayView>());
    }

    /// <summary>
    /// MANUAL_IP_ENTRY: the input relayer listens to the text field that the view's container shows the address in
    /// (ManualIpEntryScreenContainerView.ipInputField) and to the connect button in its confirmation area.
    /// </summary>
    private static void BuildManualIpEntry(ManualIpEntryScreenView zView)
    {
        ManualIpEntryScreenContainerViewTabMo containers = new ManualIpEntryScreenContainerViewTabMo();
        ManualIpEntryScreenUserInputRelayer relayer = SceneBuilder.NewChild(zView.gameObject, "userInputRelayer").AddComponent<ManualIpEntryScreenUserInputRelayer>();
        foreach (string device in new[] { "mobile", "tablet" })
        {
            ManualIpEntryScreenContainerView container = SceneBuilder.NewChild(zView.gameObject, device).AddComponent<ManualIpEntryScreenContainerView>();
            container.gameObject.SetActive(device == "mobile");
            GuiInputFieldView field = SceneBuilder.NewChild(container.gameObject, "ipInputField").AddComponent<GuiInputFieldView>();
            SlidingPanelView confirmation = SceneBuilder.NewChild(container.gameObject, "confirmationArea").AddComponent<SlidingPanelView>();
            GuiSimpleButtonView connect = SceneBuilder.NewChild(confirmation.gameObject, "connectButton").AddComponent<GuiSimpleButtonView>();
            SceneBuilder.Set(container, "ipInputField", field);
            SceneBuilder.Set(container, "confirmationArea", confirmation);
            SceneBuilder.Set(containers, device, container);
            SceneBuilder.Set(relayer, device + "Inputs", new ManualIpEntryScreenDeviceSpecificUserInputs { ipInputField = field, connectButton = connect });
        }
        SceneBuilder.Set(zView, "containerView", containers);
    }

    /// <summary>
    /// The main menu's connection spinner (ConsoleButtonContainerView.spinner) lights its dots in turn with one colour
    /// per dot (ConnectButtonSpinnerView indexes colours by dot) and fades them over fadeDuration. The console button that
    /// the container shows the search on (consoleConnectButton) is the play button the input relayer listens to
    /// (MainMenuScreenSharedUserInputs.partyGameButton).
    /// </summary>
    private static void BuildConnectSpinner(MainMenuScreenView zMenu)
    {
        const int DOTS = 4;
        SceneBuilder.ListCounts["ConnectButtonSpinnerView.dots"] = DOTS;
        ConsoleButtonContainerView container = SceneBuilder.NewChild(zMenu.gameObject, "containerView").AddComponent<ConsoleButtonContainerView>();
        ConnectButtonSpinnerView spinner = SceneBuilder.NewChild(container.gameObject, "spinner").AddComponent<ConnectButtonSpinnerView>();
        SceneBuilder.Set(spinner, "colours", new List<Color> { Color.white, Color.grey, Color.white, Color.grey });
        SceneBuilder.Set(spinner, "fadeDuration", 0.25f);
        SceneBuilder.Set(container, "spinner", spinner);
        ConsoleConnectButtonView button = SceneBuilder.NewChild(container.gameObject, "consoleConnectButton").AddComponent<ConsoleConnectButtonView>();
        SceneBuilder.Set(container, "consoleConnectButton", button);
        MainMenuScreenUserInputRelayer relayer = SceneBuilder.NewChild(zMenu.gameObject, "userInputRelayer").AddComponent<MainMenuScreenUserInputRelayer>();
        MainMenuScreenSharedUserInputs inputs = new MainMenuScreenSharedUserInputs { partyGameButton = button };
        SceneBuilder.Wire(inputs, relayer.gameObject, 1);
        SceneBuilder.Set(relayer, "sharedInputs", inputs);
        SceneBuilder.Set(zMenu, "containerView", container);
    }

    /// <summary>
    /// CHOOSE_PS4: the view fills its button container (ChoosePS4ScreenView.buttonContainer) with a button per console
    /// found, and the input relayer listens to the clicks of that same container (ChoosePS4ScreenUserInputRelayer).
    /// The button template's widget is the button's own (ChoosePS4ScreenButtonContainerView.ClearButtons destroys the
    /// buttons through it when the list of consoles changes).
    /// </summary>
    private static void BuildChoosePS4(ChoosePS4ScreenView zView)
    {
        ChoosePS4ScreenButtonContainerViewTabMo containers = new ChoosePS4ScreenButtonContainerViewTabMo();
        ChoosePS4ScreenUserInputRelayer relayer = SceneBuilder.NewChild(zView.gameObject, "userInputRelayer").AddComponent<ChoosePS4ScreenUserInputRelayer>();
        foreach (string device in new[] { "mobile", "tablet" })
        {
            ChoosePS4ScreenButtonContainerView container = SceneBuilder.NewChild(zView.gameObject, device).AddComponent<ChoosePS4ScreenButtonContainerView>();
            container.gameObject.SetActive(device == "mobile");
            ChoosePS4ScreenConsoleConnectButton template = SceneBuilder.NewChild(container.gameObject, "buttonTemplate").AddComponent<ChoosePS4ScreenConsoleConnectButton>();
            SceneBuilder.Set(template, "widget", template.gameObject.AddComponent<UIWidget>());
            SceneBuilder.Set(container, "buttonTemplate", template);
            SceneBuilder.Set(containers, device, container);
            SceneBuilder.Set(relayer, device + "Inputs", new ChoosePS4ScreenDeviecSpecificUserInputs { buttonContainer = container });
        }
        SceneBuilder.Set(zView, "buttonContainer", containers);
    }

    /// <summary>
    /// CONNECTION_WARNING shows the form of its type (ConnectionWarningPopupViewContainer.popups): WIFI and NO_PS4, each
    /// with its text and its help button; the tap-to-dismiss lies behind both. The input relayer listens to these three
    /// buttons, each with its own buttonType (the help buttons open WIFI_DIRECT and CONNECTION_HELP, the tap closes).
    /// </summary>
    private static void BuildConnectionWarning(ConnectionWarningPopupOverlayView zView)
    {
        ConnectionWarningPopupViewContainerTabMo containers = new ConnectionWarningPopupViewContainerTabMo();
        ConnectionWarningPopupOverlayUserInputRelayer relayer = SceneBuilder.NewChild(zView.gameObject, "userInputRelayer").AddComponent<ConnectionWarningPopupOverlayUserInputRelayer>();
        foreach (string device in new[] { "mobile", "tablet" })
        {
            ConnectionWarningPopupViewContainer container = SceneBuilder.NewChild(zView.gameObject, device).AddComponent<ConnectionWarningPopupViewContainer>();
            container.gameObject.SetActive(device == "mobile");
            ConnectionWarningButton tap = NewWarningButton(container.gameObject, "tapToDismiss", ConnectionWarningButton.eButtonType.DISMISS_OVERLAY);
            ConnectionWarningPopupView wifi = NewWarningForm(container, eConnectionWarningPopupType.WIFI, "WifiConnectivity_Disconnected");
            ConnectionWarningPopupView noPS4 = NewWarningForm(container, eConnectionWarningPopupType.NO_PS4, "Disconnected_ConnectionFailed_Body");
            SceneBuilder.Set(container, "popups", new List<ConnectionWarningPopupView> { wifi, noPS4 });
            SceneBuilder.Set(containers, device, container);
            SceneBuilder.Set(relayer, device + "Inputs", new ConnectionWarningPopupOverlayDeviecSpecificUserInputs
            {
                tapToDismiss = tap,
                wifiHelpButton = NewWarningButton(wifi.gameObject, "wifiHelpButton", ConnectionWarningButton.eButtonType.HELP_WIFI),
                noGameHelpButton = NewWarningButton(noPS4.gameObject, "noGameHelpButton", ConnectionWarningButton.eButtonType.HELP),
            });
        }
        SceneBuilder.Set(zView, "popup", containers);
    }

    private static ConnectionWarningPopupView NewWarningForm(ConnectionWarningPopupViewContainer zContainer, eConnectionWarningPopupType zType, string zStringId)
    {
        ConnectionWarningPopupView form = SceneBuilder.NewChild(zContainer.gameObject, zType.ToString()).AddComponent<ConnectionWarningPopupView>();
        SceneBuilder.Set(form, "popupType", zType);
        GameObject text = SceneBuilder.NewChild(form.gameObject, "warningLabel");
        text.AddComponent<UILabel>();
        SceneBuilder.Set(text.AddComponent<ConstantLocalisedLabel>(), "stringId", zStringId);
        return form;
    }

    private static ConnectionWarningButton NewWarningButton(GameObject zParent, string zName, ConnectionWarningButton.eButtonType zType)
    {
        ConnectionWarningButton button = SceneBuilder.NewChild(zParent, zName).AddComponent<ConnectionWarningButton>();
        SceneBuilder.Set(button, "buttonType", zType);
        return button;
    }
}
