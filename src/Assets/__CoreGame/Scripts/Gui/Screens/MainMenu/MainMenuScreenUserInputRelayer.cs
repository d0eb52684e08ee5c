/// <summary>
/// Turns main menu button clicks into MainMenuScreenInputEvent triggers on the inherited
/// userInputEvent. Awake registers one private handler per button from SharedInputs and
/// DeviceSpecificInputs, so both input sets must be filled in before Awake runs, and any null
/// button throws during registration. Each handler only builds an event with a fixed type and
/// triggers it. The shared arrow buttons send the plain drawing, writing and pass-play types, while
/// the device-specific buttons send the matching ticket types. Awake is protected virtual, so a
/// subclass that overrides it must call it, or no listeners get registered.
/// </summary>
public class MainMenuScreenUserInputRelayer : GuiUserInputRelayer<MainMenuScreenDeviceSpecificUserInputs, MainMenuScreenSharedUserInputs>
{
    protected virtual void Awake()
    {
        RegisterHandlers();
    }

    private void HandlePartyGameButtonClicked()
    {
        userInputEvent.Trigger(new MainMenuScreenInputEvent(MainMenuScreenInputEvent.eType.PLAY_CONSOLE_GAME));
    }

    private void HandleCancelPartyGameButtonClicked()
    {
        userInputEvent.Trigger(new MainMenuScreenInputEvent(MainMenuScreenInputEvent.eType.CANCEL_PLAY_CONSOLE_GAME));
    }

    private void HandleDebugGameButtonClicked()
    {
        userInputEvent.Trigger(new MainMenuScreenInputEvent(MainMenuScreenInputEvent.eType.GO_TO_DEBUG_SERVER_SETUP));
    }

    private void HandleCameraFXTestButtonClicked()
    {
        userInputEvent.Trigger(new MainMenuScreenInputEvent(MainMenuScreenInputEvent.eType.GO_TO_CAMERA_FX_TEST));
    }

    private void HandleChoosePS4ButtonClicked()
    {
        userInputEvent.Trigger(new MainMenuScreenInputEvent(MainMenuScreenInputEvent.eType.GO_TO_CHOOSE_PS4));
    }

    private void HandleFlickTestButtonClicked()
    {
        userInputEvent.Trigger(new MainMenuScreenInputEvent(MainMenuScreenInputEvent.eType.GO_TO_FLICK_TEST));
    }

    private void HandleShareLockButtonClicked()
    {
        userInputEvent.Trigger(new MainMenuScreenInputEvent(MainMenuScreenInputEvent.eType.SHARE_LOCK_BUTTON));
    }

    private void HandleDrawingCreateHubButtonClicked()
    {
        userInputEvent.Trigger(new MainMenuScreenInputEvent(MainMenuScreenInputEvent.eType.GO_TO_LOCAL_DRAWING_UGC_HUB));
    }

    private void HandleWritingCreateHubButtonClicked()
    {
        userInputEvent.Trigger(new MainMenuScreenInputEvent(MainMenuScreenInputEvent.eType.GO_TO_LOCAL_WRITING_UGC_HUB));
    }

    private void HandlePassPlayGameButtonClicked()
    {
        userInputEvent.Trigger(new MainMenuScreenInputEvent(MainMenuScreenInputEvent.eType.GO_TO_PASS_PLAY_GAME));
    }

    private void HandleDrawingCreateHubTicketClicked()
    {
        userInputEvent.Trigger(new MainMenuScreenInputEvent(MainMenuScreenInputEvent.eType.GO_TO_LOCAL_DRAWING_UGC_HUB_TICKET));
    }

    private void HandleWritingCreateHubTicketClicked()
    {
        userInputEvent.Trigger(new MainMenuScreenInputEvent(MainMenuScreenInputEvent.eType.GO_TO_LOCAL_WRITING_UGC_HUB_TICKET));
    }

    private void HandlePassPlayGameTicketClicked()
    {
        userInputEvent.Trigger(new MainMenuScreenInputEvent(MainMenuScreenInputEvent.eType.GO_TO_PASS_PLAY_GAME_TICKET));
    }

    private void HandleMarketingButtonClicked()
    {
        userInputEvent.Trigger(new MainMenuScreenInputEvent(MainMenuScreenInputEvent.eType.GO_TO_MARKETING)); 
    }

    private void HandleQuitGameButtonClicked()
    {
        userInputEvent.Trigger(new MainMenuScreenInputEvent(MainMenuScreenInputEvent.eType.QUIT_GAME));
    }

    private void RegisterHandlers()
    {
        MainMenuScreenSharedUserInputs SharedInputs = this.SharedInputs;
        SharedInputs.partyGameButton.ButtonClickedEvent.RegisterListener(HandlePartyGameButtonClicked);
        SharedInputs.debugGameButton.ButtonClickedEvent.RegisterListener(HandleDebugGameButtonClicked);
        SharedInputs.cameraFXTestButton.ButtonClickedEvent.RegisterListener(HandleCameraFXTestButtonClicked);
        SharedInputs.choosePS4Button.ButtonClickedEvent.RegisterListener(HandleChoosePS4ButtonClicked);
        SharedInputs.flickTestButton.ButtonClickedEvent.RegisterListener(HandleFlickTestButtonClicked);
        SharedInputs.shareLockButton.ButtonClickedEvent.RegisterListener(HandleShareLockButtonClicked);
        SharedInputs.drawingCreateHubArrowButton.ButtonClickedEvent.RegisterListener(HandleDrawingCreateHubButtonClicked);
        SharedInputs.writingCreateHubArrowButton.ButtonClickedEvent.RegisterListener(HandleWritingCreateHubButtonClicked);
        SharedInputs.passPlayGameArrowButton.ButtonClickedEvent.RegisterListener(HandlePassPlayGameButtonClicked);
        SharedInputs.quitGameButton.ButtonClickedEvent.RegisterListener(HandleQuitGameButtonClicked);

        MainMenuScreenDeviceSpecificUserInputs DeviceSpecificInputs = this.DeviceSpecificInputs;
        DeviceSpecificInputs.drawingCreateHubButton.ButtonClickedEvent.RegisterListener(HandleDrawingCreateHubTicketClicked);
        DeviceSpecificInputs.writingCreateHubButton.ButtonClickedEvent.RegisterListener(HandleWritingCreateHubTicketClicked);
        DeviceSpecificInputs.passPlayGameButton.ButtonClickedEvent.RegisterListener(HandlePassPlayGameTicketClicked);
        DeviceSpecificInputs.marketingButton.ButtonClickedEvent.RegisterListener(HandleMarketingButtonClicked);
    }
}
