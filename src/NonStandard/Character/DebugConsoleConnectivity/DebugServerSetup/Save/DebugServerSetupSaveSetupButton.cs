/// <summary>
/// When clicked, passes the setup view's current config to
/// DebugServerSetupJsonSaveAndLoad.SaveSetup.
/// </summary>
public class DebugServerSetupSaveSetupButton : DebugServerSetupButton
{
	protected override void Awake()
	{
		base.Awake();
		ButtonClickedEvent.RegisterListener(HandleSaveClicked); 
	}

	private void HandleSaveClicked()
	{		
		DebugServerSetupJsonSaveAndLoad.SaveSetup(setupView.setupConfig); 
	}
}
