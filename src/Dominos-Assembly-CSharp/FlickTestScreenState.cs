/*
 * Flick test screen state holding a freely settable card id that is -1 until something assigns it.
 */
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class FlickTestScreenState : TransitioningGuiScreenState
{
	public FlickTestScreenState() : base(eGuiScreenType.FLICK_TEST)
	{
		this.currentCardId = -1;
	}

	[JsonProperty]
	private int currentCardId;

	public int CurrentCardId
	{
		get
		{
			return this.currentCardId;
		}
		set
		{
			this.currentCardId = value;
		}
	}
}
