/*
 * Pairs a screen type with the configuration it was opened with, so GuiScreenStateRecordingStack
 * can keep a history of screens; both values are serialized and read-only after construction.
 */
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class GUIScreenStateRecording : SaveableState
{
	public GUIScreenStateRecording(eGuiScreenType zType, GuiScreenInitialConfiguration zConfig)
	{
		this.type = zType;
		this.config = zConfig;
	}

	public eGuiScreenType Type
	{
		get
		{
			return this.type;
		}
	}

	public GuiScreenInitialConfiguration Config
	{
		get
		{
			return this.config;
		}
	}

	[JsonProperty]
	private eGuiScreenType type;

	[JsonProperty]
	private GuiScreenInitialConfiguration config;
}
