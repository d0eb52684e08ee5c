/*
 * Options overlay state: a display mode and the inherited transitions. The mode is public to read
 * and writable only through IWritableOptionsOverlayState.
 */
using Newtonsoft.Json;


[JsonObject(MemberSerialization.OptIn)]
public class OptionsOverlayState : TransitioningGuiOverlayState, IWritableOptionsOverlayState
{
	public enum eMode
	{
		FULL_SCREEN,
		TOP_BAR_ONLY
	}

	/// <summary>
	/// Not marked JsonProperty, so opt-in serialization never saves the mode. A deserialized state
	/// starts at TOP_BAR_ONLY from this initializer.
	/// </summary>
	private eMode mode = eMode.TOP_BAR_ONLY;

	public OptionsOverlayState(OptionsOverlayInitialConfiguration zConfig) : base(eGuiOverlayType.OPTIONS)
	{
		mode = eMode.TOP_BAR_ONLY;

		inOverlayTransitionType = zConfig.InTransitionType;
		outOverlayTransitionType = zConfig.OutTransitionType;
	}

	public OptionsOverlayState() : base(eGuiOverlayType.OPTIONS)
	{
		
	}


	public eMode Mode
	{
		get
		{
			return mode;
		}
	}

	eMode IWritableOptionsOverlayState.Mode
	{
		get
		{
			return mode;
		}

		set
		{
			mode = value;
		}
	}
}
