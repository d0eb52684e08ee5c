/*
 * State for the look-at-TV holding screen, which the factory builds without any configuration.
 */
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class LookAtTvHoldingScreenState : TransitioningGuiScreenState, IWritableLookAtTvHoldingScreenState, IWritableGuiScreenState
{
	public LookAtTvHoldingScreenState() : base(eGuiScreenType.LOOK_AT_TV_HOLDING)
	{
	}
}
