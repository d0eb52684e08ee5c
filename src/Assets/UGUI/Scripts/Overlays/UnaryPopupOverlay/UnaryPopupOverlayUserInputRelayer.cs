/*
 * Wires the popup's dismiss button to the overlay's user input event. Awake registers a click
 * listener, and each click is relayed as a generic-button event carrying DISMISS_BUTTON.
 */
using System;
using UnityEngine;

[Serializable]
public class UnaryPopupOverlayDeviceSpecificUserInputs
{
    [SerializeField] public GuiSimpleButtonView dismissButton;
}

[Serializable]
public class UnaryPopupOverlaySharedUserInputs
{
}

public class UnaryPopupOverlayUserInputRelayer : GuiUserInputRelayer<UnaryPopupOverlayDeviceSpecificUserInputs, UnaryPopupOverlaySharedUserInputs>
{
    #region Core Lifetime Etc
    private void Awake()
    {
        RegisterHandlers();
    }

    #endregion

    #region Methods
    private void RegisterHandlers()
    {
        UnaryPopupOverlayDeviceSpecificUserInputs deviceSpecificInputs = DeviceSpecificInputs;

        // dismissButton must be assigned in the inspector. A null reference here throws a
        // NullReferenceException during Awake and leaves the relayer with no listener.
        deviceSpecificInputs.dismissButton.ButtonClickedEvent.RegisterListener(HandleDismissButtonClicked);
    }
    #endregion

    #region Event handling
    /// <summary>
    /// Handles when the dismiss button is clicked.
    /// </summary>
    private void HandleDismissButtonClicked()
    {
        userInputEvent.Trigger(new UnaryPopupOverlayGenericButtonClickedEventArgs(eUnaryPopupOverlayButtonType.DISMISS_BUTTON));
    }
    #endregion
}
