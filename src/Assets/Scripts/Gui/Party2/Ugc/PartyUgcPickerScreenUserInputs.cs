/*
 * Defines the picker screen's input events and the relayer that raises them. Each event uses a
 * double dispatch: its sealed generic handshake calls the base handler's HandleEvent with itself,
 * and its picker-specific handshake calls the PartyUgcPickerScreenInputHandler overload for its
 * own concrete type. On Awake, the relayer subscribes each shared creation area's click event
 * straight to userInputEvent.Trigger, so creation-clicked events pass through unchanged. It also
 * turns each confirm button click into a new confirm event.
 */
using System;
using UnityEngine;

public class PartyUgcPickerScreenConfirmClickedEventArgs : PartyUgcPickerScreenUserInputEventArgs
{
    public sealed override void PerformInputHandlerHandshake(PartyUgcPickerScreenInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}

public class PartyUgcPickerScreenCreationClickedEventArgs : PartyUgcPickerScreenUserInputEventArgs
{
    public PartyUgcPickerScreenCreationClickedEventArgs(string zUgcCreationId)
    {
        UgcCreationId = zUgcCreationId;
    }

    public string UgcCreationId { get; private set; }

    public sealed override void PerformInputHandlerHandshake(PartyUgcPickerScreenInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}

public class PartyUgcPickerScreenOpenedEventArgs : PartyUgcPickerScreenUserInputEventArgs
{
    /// <summary>
    /// The time is supplied by the caller. The screen view passes DateTime.Now when it opens.
    /// </summary>
    public PartyUgcPickerScreenOpenedEventArgs(DateTime zDateTime)
    {
        DateTime = zDateTime;
    }

    public DateTime DateTime { get; private set; }

    public override void PerformInputHandlerHandshake(PartyUgcPickerScreenInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}

public abstract class PartyUgcPickerScreenUserInputEventArgs : GuiScreenUserInputEventArgs
{
    /// <summary>
    /// Sealed, so every picker event reaches the generic handler by this same route.
    /// </summary>
    public sealed override void PerformInputHandlerHandshake(GuiScreenInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }

    /// <summary>
    /// Each subclass implements this to pick its own HandleEvent overload on the picker handler.
    /// </summary>
    public abstract void PerformInputHandlerHandshake(PartyUgcPickerScreenInputHandler zHandler);
}

[Serializable]
public class PartyUgcPickerScreenDeviceSpecificUserInputs
{
    [SerializeField]
    public GuiSimpleButtonView confirmButton;
}

[Serializable]
public class PartyUgcPickerScreenSharedUserInputs
{
    [SerializeField]
    public PartyUgcPickerScreenCreationAreaView[] creationAreas;
}

public class PartyUgcPickerScreenUserInputRelayer : GuiUserInputRelayer<PartyUgcPickerScreenDeviceSpecificUserInputs, PartyUgcPickerScreenSharedUserInputs>
{
    protected virtual void Awake()
    {
        RegisterHandlers();
    }

    void HandleConfirmButtonClicked()
    {
        userInputEvent.Trigger(new PartyUgcPickerScreenConfirmClickedEventArgs());
    }

    void RegisterHandlers()
    {
        PartyUgcPickerScreenSharedUserInputs sharedInputs = SharedInputs;
        // Every area in creationAreas must be assigned, because each one's click event is
        // subscribed without a null check.
        foreach (var creationArea in sharedInputs.creationAreas)
        {
            creationArea.OnCreationClicked.RegisterListener(userInputEvent.Trigger);
        }

        PartyUgcPickerScreenDeviceSpecificUserInputs deviceInputs = DeviceSpecificInputs;
        // The confirm click carries no data, so it is wrapped in HandleConfirmButtonClicked to
        // build the event.
        deviceInputs.confirmButton.ButtonClickedEvent.RegisterListener(HandleConfirmButtonClicked);
    }
}
