/// <summary>
/// Turns party-continue screen interactions into PartyContinueScreenUserInputEventArgs subclasses
/// raised through the inherited userInputEvent. The continue button and the end of the start view's
/// filled sequence become generic button clicks. Pressing the start button is sent as its first
/// click, and fill progress is forwarded as a proportion event. Both the fill reporting not pressed
/// and the button being released send RELEASED_BUTTON. Fill completion is relayed separately from
/// START_GAME, which arrives only when the start view raises StartEvent.
/// </summary>
public class PartyContinueScreenUserInputRelayer : GuiUserInputRelayer<PartyContinueScreenDeviceSpecificUserInputs, PartyContinueScreenSharedUserInputs>
{
	protected virtual void Awake()
	{
		RegisterHandlers();
	}

	private void RegisterHandlers()
	{
		PartyContinueScreenSharedUserInputs sharedInputs = SharedInputs;
		sharedInputs.continueButton.ButtonClickedEvent.RegisterListener(HandleContinueButtonClick);
		sharedInputs.startGameButtonView.StartEvent.RegisterListener(HandleStartGame);
		sharedInputs.startGameButtonView.FillUpdateProportionEvent.RegisterListener(HandleStartFillSoundAtProp);
		sharedInputs.startGameButtonView.FillNotPressedEvent.RegisterListener(HandleNotPressedFill);
		sharedInputs.startGameButtonView.FillCompleteEvent.RegisterListener(HandleFillComplete);
		// Press and release come from the raw start button, while fill progress and completion
		// come from the start view.
		sharedInputs.startGameButton.ButtonPressedEvent.RegisterListener(HandleStartButtonClicked);
		sharedInputs.startGameButton.ButtonReleasedEvent.RegisterListener(HandleReleasedButtonClicked);
	}

	public void HandleContinueButtonClick()
	{
		userInputEvent.Trigger(new PartyContinueScreenGenericButtonClickedEventArgs(ePartyContinueScreenButtonType.CONTINUE));
	}

	private void HandleStartGame()
	{
		userInputEvent.Trigger(new PartyContinueScreenGenericButtonClickedEventArgs(ePartyContinueScreenButtonType.START_GAME));
	}

	private void HandleStartButtonClicked()
	{
		userInputEvent.Trigger(new PartyContinueScreenGenericButtonClickedEventArgs(ePartyContinueScreenButtonType.START_GAME_BUTTON_FIRST_CLICK));
	}

	private void HandleStartFillSoundAtProp(float zProp)
	{
		userInputEvent.Trigger(new StartGameButtonUpdateProportionEvent(zProp));
	}

	private void HandleNotPressedFill()
	{
		userInputEvent.Trigger(new StartGameButtonGenericEvent(StartGameButtonGenericEvent.eType.RELEASED_BUTTON));
	}

	private void HandleReleasedButtonClicked()
	{
		userInputEvent.Trigger(new StartGameButtonGenericEvent(StartGameButtonGenericEvent.eType.RELEASED_BUTTON));
	}

	private void HandleFillComplete()
	{
		userInputEvent.Trigger(new StartGameButtonGenericEvent(StartGameButtonGenericEvent.eType.FILL_COMPLETE));
	}
}
