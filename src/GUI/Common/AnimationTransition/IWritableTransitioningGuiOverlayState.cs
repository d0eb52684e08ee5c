/// <summary>
/// Exposes a GUI overlay's transition phase so it can be read and changed.
/// </summary>
public interface IWritableTransitioningGuiOverlayState
{
    eTransitionPhase TransitionPhase
    {
        get;
        set;
    }
}
