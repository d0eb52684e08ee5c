/*
 * Confirm-profile screen state that records only its screen type.
 */
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class ConfirmProfileScreenState : TransitioningGuiScreenState
{
	public ConfirmProfileScreenState() : base(eGuiScreenType.CONFIRM_PROFILE)
	{
	}
}
