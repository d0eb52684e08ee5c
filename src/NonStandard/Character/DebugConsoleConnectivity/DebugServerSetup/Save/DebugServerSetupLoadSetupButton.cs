/// <summary>
/// When clicked, loads a setup through DebugServerSetupJsonSaveAndLoad.LoadSetup and resets the
/// setup view with it; a null result leaves the view unchanged.
/// </summary>
public class DebugServerSetupLoadSetupButton : DebugServerSetupButton
{
	protected override void Awake()
	{
		base.Awake();
		ButtonClickedEvent.RegisterListener(HandleLoadClicked); 
	}

	private void HandleLoadClicked()
	{
		DebugConsoleConnectivitySetupViewConfig loadedConfig = DebugServerSetupJsonSaveAndLoad.LoadSetup(); 
		
		if (loadedConfig != null)
		{
			setupView.ResetSetupConfig(loadedConfig);		
		}
	}
}
