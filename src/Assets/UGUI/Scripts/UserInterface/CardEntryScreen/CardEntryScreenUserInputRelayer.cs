/*
 * Relays card entry screen inputs onto one user input event. Card button clicks from the screen
 * view are forwarded unchanged, the confirmation button becomes a confirm-card event, and
 * HandleBackButtonClicked emits a back event.
 */
using System;
using UnityEngine;

[Serializable]
public class CardEntryScreenDeviceSpecificUserInputs
{
    [SerializeField] public GuiSimpleButtonView confirmationButton;
}

[Serializable]
public class CardEntryScreenSharedUserInputs
{
    [SerializeField] public CardEntryScreenView cardEntryScreenView;
}

public class CardEntryScreenUserInputRelayer : GuiUserInputRelayer<CardEntryScreenDeviceSpecificUserInputs, CardEntryScreenSharedUserInputs>
{
    #region Core Lifetime Etc
    /// <summary>
    /// Protected virtual so subclasses can extend Awake. An override that skips base.Awake
    /// registers no handlers.
    /// </summary>
    protected virtual void Awake()
    {
        RegisterHandlers();
    }

    #endregion

    #region Methods
    private void RegisterHandlers()
    {
        CardEntryScreenSharedUserInputs sharedInput = SharedInputs;
        // Trigger is registered directly, so the view's card click args pass through without being
        // wrapped.
        sharedInput.cardEntryScreenView.CardButtonClickedEvent.RegisterListener(userInputEvent.Trigger);

        CardEntryScreenDeviceSpecificUserInputs deviceSpecific = DeviceSpecificInputs;
        deviceSpecific.confirmationButton.ButtonClickedEvent.RegisterListener(HandleConfirmationButtonClicked);
    }

    public void HandleBackButtonClicked()
    {
        userInputEvent.Trigger(new GuiBackEventArgs());
    }

    #endregion

    #region Event handling

    private void HandleConfirmationButtonClicked()
    {
        userInputEvent.Trigger(new CardEntryScreenConfirmCardEventArgs());
    }
    #endregion
}
