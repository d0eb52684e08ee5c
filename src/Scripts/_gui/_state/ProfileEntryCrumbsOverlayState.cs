/*
 * Profile entry crumbs overlay state that adds nothing to the inherited transition phase and
 * types.
 */
using Newtonsoft.Json;


[JsonObject(MemberSerialization.OptIn)]
public class ProfileEntryCrumbsOverlayState : TransitioningGuiOverlayState
{
	public ProfileEntryCrumbsOverlayState() : base(eGuiOverlayType.PROFILE_ENTRY_CRUMBS)
	{
		
	}
}
