/// <summary>
/// Pause overlay state that adds nothing to the inherited transition phase and types.
/// </summary>
public class PauseOverlayState : TransitioningGuiOverlayState
{
	public PauseOverlayState() : base(eGuiOverlayType.PAUSE)
	{
		
	}
}
