/*
 * Button that shows the config's UGC enabled state as a label and asks the setup view to open the
 * UGC-enabled choices when clicked; the label refreshes whenever the view raises LoadSetup.
 */
using UnityEngine;

public class DebugServerSetupUgcEnabledButton : DebugServerSetupButton
{
	[SerializeField]
	private UILabel enabledLabel;

	protected override void Awake()
	{
		base.Awake();
		ButtonClickedEvent.RegisterListener(HandleUgcEnabledOpen); 
		setupView.LoadSetup.RegisterListener(HandleLoadSetup);
	}

	public void SetUgcEnabled(eUgcEnabledState zState)
	{
		// Any state without a case below keeps the label at NONE; each matched state is shown with
		// a space in place of the underscore, for example DISABLED ONLINE.
		string enabled = "NONE";
		switch (zState)
		{
			case eUgcEnabledState.ENABLED:
				enabled = "ENABLED";
				break;
			case eUgcEnabledState.DISABLED_ONLINE:
				enabled = "DISABLED ONLINE";
				break;
			case eUgcEnabledState.DISABLED_INSTALLING:
				enabled = "DISABLED INSTALLING";
				break;
			case eUgcEnabledState.DISABLED_FIRST_RUN:
				enabled = "DISABLED FIRST RUN";
				break;
		}

		enabledLabel.text = enabled;
	}

	private void HandleUgcEnabledOpen()
	{
		setupView.OpenUgcEnabled();
	}

	private void HandleLoadSetup()
	{
		SetUgcEnabled(setupView.setupConfig.UgcEnabledState);
	}
}
