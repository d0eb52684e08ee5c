// Use this for configuring a new screen's internal structure at a glance
public abstract class PrototypeScreenView : GuiTransitioningScreenView<PrototypeScreenState>
{
    /// <summary>
    /// Only forwards to the base; subclasses override it and call back into it.
    /// </summary>
    public override void RefreshView(PrototypeScreenState zScreenState)
    {
        base.RefreshView(zScreenState);
    }
}
