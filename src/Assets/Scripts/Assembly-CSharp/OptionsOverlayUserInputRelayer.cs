/*
 * Relays options overlay button clicks as user input events. Start registers one listener for each
 * serialized button in the device-specific input set. Every handler triggers a new
 * OptionsOverlayButtonClickedEventArgs with the matching type on the inherited userInputEvent. All
 * seven buttons must be assigned before Start, because registration dereferences each one.
 */
using System;
using UnityEngine;

/// <summary>
/// Button references filled in the Unity inspector; RegisterHandlers reads each field once.
/// </summary>
[Serializable]
public class OptionsOverlayDeviceSpecificUserInputs
{
    [SerializeField]
    public GuiSimpleButtonView cogButton;

    [SerializeField]
    public GuiSimpleButtonView disconnectButton;

    [SerializeField]
    public GuiSimpleButtonView manualIpButton;

    [SerializeField]
    public GuiSimpleButtonView connectionHelpButton;

    [SerializeField]
    public GuiSimpleButtonView introSlidesButton;

    [SerializeField]
    public GuiSimpleButtonView soundMuteButton;

    [SerializeField]
    public GuiSimpleButtonView legalInfoButton;
}

[Serializable]
public class OptionsOverlaySharedUserInputs
{
}

public class OptionsOverlayUserInputRelayer : GuiUserInputRelayer<OptionsOverlayDeviceSpecificUserInputs, OptionsOverlaySharedUserInputs>
{
    protected virtual void Start()
    {
        RegisterHandlers();
    }

    private void RegisterHandlers()
    {
        var deviceInputs = DeviceSpecificInputs;

        deviceInputs.cogButton.ButtonClickedEvent.RegisterListener(HandleCogButtonClicked);
        deviceInputs.disconnectButton.ButtonClickedEvent.RegisterListener(HandleDisconnectClicked);
        deviceInputs.connectionHelpButton.ButtonClickedEvent.RegisterListener(HandleConnectionHelpClicked);
        deviceInputs.manualIpButton.ButtonClickedEvent.RegisterListener(HandleManualIpClicked);
        deviceInputs.introSlidesButton.ButtonClickedEvent.RegisterListener(HandleOpenIntroSlidesClicked);
        deviceInputs.soundMuteButton.ButtonClickedEvent.RegisterListener(HandleSoundMuteButtonClicked);
        deviceInputs.legalInfoButton.ButtonClickedEvent.RegisterListener(HandleLegalInfoButtonClicked);
    }

    private void HandleCogButtonClicked()
    {
        // The cog sends OPEN_CLOSE and is the only button here that also triggers a generic click
        // sound event; the other handlers send just the button event.
        userInputEvent.Trigger(new OptionsOverlayButtonClickedEventArgs(OptionsOverlayButtonClickedEventArgs.eType.OPEN_CLOSE));
        userInputEvent.Trigger(new RelayerSoundEventArgs(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED, eSoundAction.PLAY));
    }

    private void HandleDisconnectClicked()
    {
        userInputEvent.Trigger(new OptionsOverlayButtonClickedEventArgs(OptionsOverlayButtonClickedEventArgs.eType.DISCONNECT));
    }

    private void HandleConnectionHelpClicked()
    {
        userInputEvent.Trigger(new OptionsOverlayButtonClickedEventArgs(OptionsOverlayButtonClickedEventArgs.eType.OPEN_CONNECTION_HELP));
    }

    private void HandleManualIpClicked()
    {
        userInputEvent.Trigger(new OptionsOverlayButtonClickedEventArgs(OptionsOverlayButtonClickedEventArgs.eType.OPEN_MANUAL_IP));
    }

    private void HandleOpenIntroSlidesClicked()
    {
        userInputEvent.Trigger(new OptionsOverlayButtonClickedEventArgs(OptionsOverlayButtonClickedEventArgs.eType.OPEN_INTRO_SLIDES));
    }

    private void HandleSoundMuteButtonClicked()
    {
        // The relayer keeps no mute state, so each click carries only the MUTE_AUDIO request.
        userInputEvent.Trigger(new OptionsOverlayButtonClickedEventArgs(OptionsOverlayButtonClickedEventArgs.eType.MUTE_AUDIO));
    }

    private void HandleLegalInfoButtonClicked()
    {
        userInputEvent.Trigger(new OptionsOverlayButtonClickedEventArgs(OptionsOverlayButtonClickedEventArgs.eType.OPEN_LEGAL_INFO));
    }
}
