/*
 * Serializable state of the intro slides overlay: the transition types copied from its
 * configuration plus the index of the slide being shown. The index can be read by anyone but
 * written only through IWritableIntroSlidesOverlayState.
 */
using Newtonsoft.Json;


[JsonObject(MemberSerialization.OptIn)]
public class IntroSlidesOverlayState : TransitioningGuiOverlayState, IWritableIntroSlidesOverlayState
{
	[JsonProperty]
	private int currentSlideIndex;

	/// <summary>
	/// Always starts at slide 0. A null zConfig throws when its properties are read.
	/// </summary>
	public IntroSlidesOverlayState(IntroSlidesOverlayInitialConfiguration zConfig) : base(eGuiOverlayType.INTRO_SLIDES)
	{
		currentSlideIndex = 0;

		inOverlayTransitionType = zConfig.InTransitionType;
		outOverlayTransitionType = zConfig.OutTransitionType;
	}

	public IntroSlidesOverlayState() : base(eGuiOverlayType.INTRO_SLIDES)
	{
 
	}

	public int CurrentSlideIndex
	{
		get
		{
			return currentSlideIndex;
		}
	}

	/// <summary>
	/// Explicit implementation, so the setter is reachable only through an
	/// IWritableIntroSlidesOverlayState reference.
	/// </summary>
	int IWritableIntroSlidesOverlayState.CurrentSlideIndex
	{
		get
		{
			return currentSlideIndex;
		}

		set
		{
			currentSlideIndex = value;
		}
	}
}
