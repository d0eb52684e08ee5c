/*
 * Carries the selection filter a PS4 choice screen starts with, as one serialized field that
 * ChoosePS4ScreenState copies when built. The parameterless constructor leaves the filter at NONE
 * for the serializer to fill.
 */
using System;
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class ChoosePS4ScreenInitialConfiguration : GuiScreenInitialConfiguration
{
	public ChoosePS4ScreenInitialConfiguration(ChoosePS4ScreenState.ePS4SelectionFilter zFilter)
	{
		this.filter = zFilter;
	}

	[Obsolete("Serialization only")]
	public ChoosePS4ScreenInitialConfiguration()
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

	/// <summary>
	/// Shared preset instances; Filter has no setter, so sharing them cannot spread a change.
	/// </summary>
	public static ChoosePS4ScreenInitialConfiguration ShowAll = new ChoosePS4ScreenInitialConfiguration(ChoosePS4ScreenState.ePS4SelectionFilter.SHOW_ALL);

	public static ChoosePS4ScreenInitialConfiguration ShowOnlyGARVELIN = new ChoosePS4ScreenInitialConfiguration(ChoosePS4ScreenState.ePS4SelectionFilter.SHOW_ONLY_GARVELIN);
}
