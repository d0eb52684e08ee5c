/*
 * Opt-in JSON setup data for the wait screen, holding only a wait type. The parameterless
 * constructor leaves that type at its enum default. Blank is a shared preset, and Clone copies the
 * type into a new instance.
 */
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class WaitScreenInitialConfiguration : GuiScreenInitialConfiguration
{
	[JsonProperty]
	private eWaitScreenType waitType;

	public WaitScreenInitialConfiguration()
	{
	}

	public WaitScreenInitialConfiguration(eWaitScreenType zWaitType)
	{
		waitType = zWaitType;
	}

	public eWaitScreenType WaitType
	{
		get { return waitType; }
	}

	public static WaitScreenInitialConfiguration Clone(WaitScreenInitialConfiguration zToClone)
	{
		var newConfig = new WaitScreenInitialConfiguration(zToClone.WaitType);
		return newConfig;
	}
		
	public static WaitScreenInitialConfiguration Blank = new WaitScreenInitialConfiguration(eWaitScreenType.BLANK);
}
