/// <summary>
/// A GUI element whose interactivity is switched on and off by calls and read back through a flag.
/// </summary>
public interface IGuiInteractiveElement
{
    void EnableInteractivity();
    void DisableInteractivity();
    bool IsInteractivityEnabled { get;}
}
