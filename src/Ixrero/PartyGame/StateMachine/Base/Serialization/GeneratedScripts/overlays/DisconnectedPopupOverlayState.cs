/// <summary>
/// Animated disconnected popup state with no data beyond its overlay type.
/// </summary>
public class DisconnectedPopupOverlayState : TransitioningGuiOverlayState
{
    public DisconnectedPopupOverlayState()
        : base(eGuiOverlayType.DISCONNECTED_POPUP)
    {
        
    }
}
