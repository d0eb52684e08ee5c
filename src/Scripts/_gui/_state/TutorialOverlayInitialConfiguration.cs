/*
 * Describes how a tutorial overlay starts: which tutorial, whether its panel opens by itself, and
 * the in transition. TutorialOverlayState copies these and always uses the vanilla out transition.
 * AutoOpen and InTransitionType have public setters, so the shared static presets can be altered
 * by any caller. Clone gives a separate copy to change instead.
 */
using Newtonsoft.Json;


[JsonObject(MemberSerialization.OptIn)]
public class TutorialOverlayInitialConfiguration : GuiOverlayInitialConfiguration
{
	[JsonProperty]
	private eGuiOverlayTransitionType inTransitionType;

	[JsonProperty]
	private eTutorialType tutorialType;

	/// <summary>
	/// When true, the tutorial state starts with its panel OPEN and AutoOpened set; when false, it
	/// starts CLOSED.
	/// </summary>
	[JsonProperty]
	private bool autoOpen;

	public TutorialOverlayInitialConfiguration(eTutorialType zType, bool zAutoOpen, eGuiOverlayTransitionType zInTransitionType)
	{
		tutorialType = zType;
		autoOpen = zAutoOpen;
		inTransitionType = zInTransitionType;
	}

	public eTutorialType TutorialType
	{
		get
		{
			return tutorialType;
		}
	}

	public bool AutoOpen
	{
		get
		{
			return autoOpen;
		}

		set
		{
			autoOpen = value;
		}
	}

	public eGuiOverlayTransitionType InTransitionType
	{
		get
		{
			return inTransitionType;
		}

		set
		{
			inTransitionType = value;
		}
	}

	/// <summary>
	/// Copies all three fields into a new instance. A null argument throws NullReferenceException.
	/// </summary>
	public static TutorialOverlayInitialConfiguration Clone(TutorialOverlayInitialConfiguration zToClone)
	{
		return new TutorialOverlayInitialConfiguration(zToClone.tutorialType, zToClone.autoOpen, zToClone.inTransitionType);
	}

	/// <summary>
	/// Every preset here is built with autoOpen false and the vanilla in transition, so they differ
	/// only in tutorial type.
	/// </summary>
	public static TutorialOverlayInitialConfiguration None = new TutorialOverlayInitialConfiguration(eTutorialType.NONE, false, eGuiOverlayTransitionType.STANDARD_VANILLA);

	public static TutorialOverlayInitialConfiguration CreateHub = new TutorialOverlayInitialConfiguration(eTutorialType.CREATE_HUB, false, eGuiOverlayTransitionType.STANDARD_VANILLA);
	
	public static TutorialOverlayInitialConfiguration ManualIp = new TutorialOverlayInitialConfiguration(eTutorialType.MANUAL_IP, false, eGuiOverlayTransitionType.STANDARD_VANILLA);
	
	public static TutorialOverlayInitialConfiguration FlickAnswer = new TutorialOverlayInitialConfiguration(eTutorialType.FLICK_CONFIRM_ANSWER, false, eGuiOverlayTransitionType.STANDARD_VANILLA);

	public static TutorialOverlayInitialConfiguration FlickSend = new TutorialOverlayInitialConfiguration(eTutorialType.FLICK_CONFIRM_SEND, false, eGuiOverlayTransitionType.STANDARD_VANILLA);
	
	public static TutorialOverlayInitialConfiguration Drawing = new TutorialOverlayInitialConfiguration(eTutorialType.DRAWING, false, eGuiOverlayTransitionType.STANDARD_VANILLA);

	public static TutorialOverlayInitialConfiguration Chat = new TutorialOverlayInitialConfiguration(eTutorialType.CHAT_OPEN, false, eGuiOverlayTransitionType.STANDARD_VANILLA);

	public static TutorialOverlayInitialConfiguration ChatBar = new TutorialOverlayInitialConfiguration(eTutorialType.CHAT_BAR, false, eGuiOverlayTransitionType.STANDARD_VANILLA);
}
