/*
 * Serializable state of the wait screen. The wait type is copied from its configuration, or left
 * at the enum default by the parameterless constructor, and can be changed through
 * IWritableWaitScreenState.
 */
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class WaitScreenState : TransitioningGuiScreenState, IWritableWaitScreenState
{
	[JsonProperty]
	private eWaitScreenType waitType;

	public WaitScreenState(WaitScreenInitialConfiguration zConfiguration) : base(eGuiScreenType.WAIT)
	{
		waitType = zConfiguration.WaitType;
	}

	public WaitScreenState() : base(eGuiScreenType.WAIT)
	{
	}

	public eWaitScreenType WaitType
	{
		get { return waitType; }
	}

	eWaitScreenType IWritableWaitScreenState.WaitType
	{
		get { return waitType; }
		set { waitType = value; }
	}
}
