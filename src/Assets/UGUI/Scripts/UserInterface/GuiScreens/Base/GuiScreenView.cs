using UnityEngine;

/// <summary>
/// Provides an abstract Gui object for all other associated script classes to inherit from. This script defines method
/// signatures to respond to various of the Gui object's stages within its lifecycle.
/// </summary>
public abstract class GuiScreenView : GuiRootObjectView
{
    /// <summary>
    /// Sets / updates this screen so it matches the given GuiScreenState. This will either update any underlying dynamic
    /// Gui elements and / or start an animation if such a concept applies to the screen.
    /// </summary>
    /// <param name="zScreenState"></param>
    public virtual void RefreshScreen(GuiScreenState zScreenState)
    {
        // Generic subclasses seal this and do the same work through RefreshView.
        RefreshAutoButtonInteractionViews();
    }

    /// <summary>
    /// The container calls this once per screen switch, before the first RefreshScreen;
    /// AfterFirstRefresh follows that refresh and LastRefresh precedes switching away.
    /// </summary>
    public virtual void BeforeFirstRefresh()
    {
        CallBeforeFirstRefreshOnAutoButtonInteractionViews();
    }

    public virtual void AfterFirstRefresh()
    {
    }

    public virtual void LastRefresh()
    {
    }

    public abstract eGuiScreenType ScreenType { get; }

    public virtual bool Uses3DCamera
    {
        get { return false; }
    }

    public virtual bool Uses3DCameraWithBackground
    {
        get { return false; }
    }
}
