/*
 * Slide-to-confirm overlay state that keeps the FlickTutorialConstruction from its configuration.
 */
using Newtonsoft.Json;


[JsonObject(MemberSerialization.OptIn)]
public class SlideToConfirmOverlayState : TransitioningGuiOverlayState, IWritableSlideToConfirmOverlayState
{
	private FlickTutorialConstruction construction;

	public SlideToConfirmOverlayState(SlideToConfirmOverlayInitialConfiguration zConfig) : base(eGuiOverlayType.SLIDE_TO_CONFIRM)
	{
		// A null configuration is accepted and leaves construction null. The field is not
		// JsonProperty, so opt-in serialization does not save it either.
		if (zConfig != null)
		{
			construction = zConfig.Construction;
		}
	}

	public FlickTutorialConstruction Construction
	{
		get
		{
			return construction;
		}
	}
}
