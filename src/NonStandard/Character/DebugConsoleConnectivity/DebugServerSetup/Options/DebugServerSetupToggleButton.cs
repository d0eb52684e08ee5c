/// <summary>
/// Base for setup buttons with an on/off state: each click flips toggled, and every Update pushes
/// that state into the ButtonInteractionToggleView that Awake fetched from the same object.
/// </summary>
public class DebugServerSetupToggleButton : DebugServerSetupButton
{
	protected ButtonInteractionToggleView interactionView;
	
	protected bool toggled;
	
	protected override void Awake()
	{
		base.Awake();
		ButtonClickedEvent.RegisterListener(HandleToggle); 
		interactionView = GetComponent<ButtonInteractionToggleView>();
		interactionView.BeforeFirstRefresh();
	}
	
	protected virtual void HandleToggle()
	{
		toggled = toggled ? false : true;
	}

	protected override void Update()
	{
		base.Update();
		interactionView.RefreshView(toggled);
	}
}
