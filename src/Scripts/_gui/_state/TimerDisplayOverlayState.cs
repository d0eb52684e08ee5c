/*
 * Timer display overlay state whose only constructor leaves the inherited transition types at
 * their defaults.
 */
using Newtonsoft.Json;


[JsonObject(MemberSerialization.OptIn)]
public class TimerDisplayOverlayState : TransitioningGuiOverlayState
{
	public TimerDisplayOverlayState() : base(eGuiOverlayType.TIMER_DISPLAY)
	{
		
	}
}
