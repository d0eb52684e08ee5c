/*
 * Holds a PS4 choice screen's selection filter, copied once from its initial configuration, which
 * must be non-null because Filter is read from it directly. The serialization constructor leaves
 * NONE.
 */
using System;
using Newtonsoft.Json;

[Serializable]
[JsonObject(MemberSerialization.OptIn)]
public class ChoosePS4ScreenState : TransitioningGuiScreenState
{
	public ChoosePS4ScreenState(ChoosePS4ScreenInitialConfiguration zConfig) : base(eGuiScreenType.CHOOSE_PS4)
	{
		this.filter = zConfig.Filter;
	}

	[Obsolete("Serialization only")]
	public ChoosePS4ScreenState() : base(eGuiScreenType.CHOOSE_PS4)
	{
	}

	[JsonProperty]
	private ChoosePS4ScreenState.ePS4SelectionFilter filter;

	public ChoosePS4ScreenState.ePS4SelectionFilter Filter
	{
		get
		{
			return this.filter;
		}
	}

	public enum ePS4SelectionFilter
	{
		NONE,
		SHOW_ONLY_GARVELIN,
		SHOW_ALL
	}
}
