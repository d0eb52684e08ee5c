/*
 * Toggle button tied to one boolean in the setup view's shared config, chosen by the serialized
 * toggle type. Each click first flips the toggle in the base class, then copies the new state into
 * that config field. Awake and the view's LoadSetup event copy the config field back into the
 * toggle, so the button shows the stored value.
 */
using UnityEngine;

public class DebugServerSetupOptionsToggleButton : DebugServerSetupToggleButton
{
	public enum eToggleButtonType
	{
		SKIP_PROFILE,
		JOKERS,
	    LOOP,
	    SKIP_START_BUTTON,
	    FRESH_SESSION,
	    ONLINE_MODE
	}
	
	[SerializeField]
	private eToggleButtonType toggleType;

	protected override void Awake()
	{
		base.Awake();
	    // Loading happens only when a setup view is assigned. HandleLoadSetup is also called
	    // straight away, so the toggle matches the current config without waiting for the next
	    // LoadSetup event.
	    if (setupView != null)
	    {
	        setupView.LoadSetup.RegisterListener(HandleLoadSetup);
	        HandleLoadSetup();
	    }
	}

	protected override void HandleToggle()
	{
		// base.HandleToggle runs first, so toggled already holds the flipped value written below;
		// for example, false becomes true and SkipPlayerProfileEntry is set to true.
		base.HandleToggle();
		switch (toggleType)
		{
			case eToggleButtonType.SKIP_PROFILE:
				setupView.setupConfig.SkipPlayerProfileEntry = toggled;
				break;
			case eToggleButtonType.JOKERS:
				setupView.setupConfig.JokersEnabled = toggled;
				break;
		    case eToggleButtonType.LOOP:
		        setupView.setupConfig.Loop = toggled;
		        break;
		    case eToggleButtonType.SKIP_START_BUTTON:
		        setupView.setupConfig.SkipStartGameButton = toggled;
		        break;
		    case eToggleButtonType.FRESH_SESSION:
		        setupView.setupConfig.FreshSession = toggled;
		        break;
                case eToggleButtonType.ONLINE_MODE:
                setupView.setupConfig.OnlineMode = toggled;
                break;
        }
	}

	protected void HandleLoadSetup()
	{
		// Mirror of HandleToggle: each toggle type reads back the same config property it writes.
		switch (toggleType)
		{
			case eToggleButtonType.SKIP_PROFILE:
				toggled = setupView.setupConfig.SkipPlayerProfileEntry;
				break;
			case eToggleButtonType.JOKERS:
				toggled = setupView.setupConfig.JokersEnabled;
				break;
            case eToggleButtonType.LOOP:
                toggled = setupView.setupConfig.Loop;
                break;
            case eToggleButtonType.SKIP_START_BUTTON:
                toggled = setupView.setupConfig.SkipStartGameButton;
                break;
            case eToggleButtonType.FRESH_SESSION:
                toggled = setupView.setupConfig.FreshSession;
                break;
            case eToggleButtonType.ONLINE_MODE:
                toggled = setupView.setupConfig.OnlineMode;
                break;
        }
	}
}
