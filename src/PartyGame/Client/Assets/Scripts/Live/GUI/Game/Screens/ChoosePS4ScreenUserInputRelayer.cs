/// <summary>
/// On Awake, forwards the button container's connect clicks into the inherited userInputEvent; the
/// container must already be assigned.
/// </summary>
public class ChoosePS4ScreenUserInputRelayer : GuiUserInputRelayer<ChoosePS4ScreenDeviecSpecificUserInputs, ChoosePS4ScreenSharedUserInputs>
{
	private void Awake()
	{
		RegisterHandlers();
	}

	private void RegisterHandlers()
	{
		ChoosePS4ScreenDeviecSpecificUserInputs userInputs = DeviceSpecificInputs;
		userInputs.buttonContainer.ConnectButtonClickedEvent.RegisterListener(userInputEvent.Trigger);
	}
}
