/*
 * Turns navigation bar button clicks into user input events. On Start the relayer subscribes to
 * the back and finished-game buttons from the device-specific input set, and each click triggers a
 * new event object on the inherited userInputEvent. Both buttons must be assigned in the
 * serialized inputs before Start, because registration dereferences them directly.
 */
using System;
using UnityEngine;

[Serializable]
public class NavigationBarOverlayDeviceSpecificUserInputs
{
    [SerializeField]
    public GuiSimpleButtonView backButton;

    [SerializeField]
    public NavigationBarOverlayFinishedPassPlayGameButton finishedPassPlayGameButton;
}

[Serializable]
public class NavigationBarOverlaySharedUserInputs
{
}

public class NavigationBarOverlayUserInputRelayer : GuiUserInputRelayer<NavigationBarOverlayDeviceSpecificUserInputs, NavigationBarOverlaySharedUserInputs>
{
    protected virtual void Start()
    {
        RegisterHandlers();
    }

    private void RegisterHandlers()
    {
        NavigationBarOverlayDeviceSpecificUserInputs userInputs = DeviceSpecificInputs;

        userInputs.backButton.ButtonClickedEvent.RegisterListener(HandleBackButtonClick);

        userInputs.finishedPassPlayGameButton.ButtonClickedEvent.RegisterListener(HandlePassPlayFinishedGameButtonClick);
    }

    public void HandleBackButtonClick()
    {
        userInputEvent.Trigger(new GuiBackEventArgs());
    }

    private void HandlePassPlayFinishedGameButtonClick()
    {
        userInputEvent.Trigger(new PassPlayFinishedDrawingScreenFinishedGameEventArgs());
    }
}
