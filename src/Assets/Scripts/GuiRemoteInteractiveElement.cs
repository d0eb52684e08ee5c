/// <summary>
/// Public pass-throughs to the inherited interaction-registration and blocking calls, letting a
/// sibling component such as GuiInputFieldView drive them.
/// </summary>
public class GuiRemoteInteractiveElement : GuiInteractiveElementView
{
    public void HandleInteractionThisFrame()
    {
        RegisterInteractionThisFrame();
    }

    public void HandleStartBlockingInteraction()
    {
        StartBlockingInteraction();
    }

    public void HandleStopBlockingInteraction()
    {
        StopBlockingInteraction();
    }
}
