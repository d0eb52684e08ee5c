/*
 * Turns tutorial overlay button clicks and view events into tutorial input event args for the
 * input handler. Each source maps to one event type.
 */
using UnityEngine;

public class TutorialOverlayUserInputRelayer : GuiUserInputRelayer<TutorialOverlayDeviceSpecificUserInputs, TutorialOverlaySharedUserInputs>
{
    #region Unity lifecycle
    private void Awake()
    {
        RegisterHandlers();
    }
    #endregion


    #region Private and protected methods
    /// <summary>
    /// Runs from Awake, so both input holders and their buttons and view must be assigned by then.
    /// </summary>
    private void RegisterHandlers()
    {
		TutorialOverlaySharedUserInputs sharedInputs = this.SharedInputs;

		sharedInputs.continueButton.ButtonClickedEvent.RegisterListener(HandleNextButtonClicked);
		// The overlay view's CloseEvent and CompletedCloseEvent re-broadcast the events of its
		// area views, so these fire for whichever area raised them.
		sharedInputs.tutorialView.CloseEvent.RegisterListener(HandleTutorialEnd);
        SharedInputs.tutorialView.CompletedCloseEvent.RegisterListener(HandleTutorialClosed);

		TutorialOverlayDeviceSpecificUserInputs deviceSpecificInputs = this.DeviceSpecificInputs;
		deviceSpecificInputs.tutorialInfoButton.ButtonClickedEvent.RegisterListener(HandleInfoButton);
    }
    private void HandleNextButtonClicked()
    {
        this.userInputEvent.Trigger(new ContinueButtonTutorialOverlayEvent());
    }

	private void HandleTutorialEnd()
	{
		this.userInputEvent.Trigger(new EndTutorialOverlayEvent());
	}

	private void HandleInfoButton()
	{
		this.userInputEvent.Trigger(new TutorialInfoButtonEvent());
	}

    private void HandleTutorialClosed()
    {
        this.userInputEvent.Trigger(new TutorialFinishedClosingEvent());
    }
    #endregion
}
