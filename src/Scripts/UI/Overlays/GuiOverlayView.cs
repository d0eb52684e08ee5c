using UnityEngine;

/// <summary>
/// Basic entity that provides Gui content and in turn enables the player to interact with the application.<br></br>
/// Child classes are expected to describe specific overlay mechanisms, such as dialogue boxes and pop-ups.
/// </summary>
public abstract class GuiOverlayView : GuiRootObjectView
{
    // MEMBERS
    
    
    private UIPanel panel;
    
    
	// IMPLEMENTATION
    
    ///<summary>
    /// Type of specific overlay foothold (slot) it occupies.
    ///</summary>
    public abstract eGuiOverlayType OverlayType
    {
        // The container matches states to views by this value, and tracks active overlays by it
        // too.
        get;
    }
    
    ///<summary>
    /// Panel associated with this overlay, eg the area it dedicates to rendering.
    ///</summary>
    public UIPanel Panel
    {
    	get
    	{
    		// Null until BeforeFirstRefresh has run at least once.
    		return panel;
    	}
    }

    ///<summary>
    /// Any overlay, be it a dialogue box or a pop-up can be declared as blocking interaction. Blocking
    /// overlays will prevent any other overlay or element on the canvas from interacting with the application, that is,
    /// when this overlay is active, interaction is permitted *only* with this overlay.
    ///</summary>
    public virtual bool IsBlockingInteractionBelow
    {
        get
        {
            return false;
        }
    }

    ///<summary>
    /// Implementations must use this to update the contents of the overlay box.<br></br>
    /// Overriding members should either call the base class implementation or implement the call of
    /// <see cref="RefreshAutoButtonInteractionViews()"/>.
    ///</summary>
    public virtual void RefreshOverlay(GuiOverlayState zOverlayState)
    {
        RefreshAutoButtonInteractionViews();
    }

    /// <summary>
    /// Called on each activation by the container, before that activation's first RefreshOverlay.
    /// </summary>
    public virtual void BeforeFirstRefresh()
    {
        CallBeforeFirstRefreshOnAutoButtonInteractionViews();

        if (panel == null)
        {
            panel = GetComponent<UIPanel>();
        }
    }

    /// <summary>
    /// Called once per activation, right after its first RefreshOverlay.
    /// </summary>
    public virtual void AfterFirstRefresh()
    {
    }

    /// <summary>
    /// Called on deactivation while the view is still listed as active and its events are still
    /// relayed.
    /// </summary>
    public virtual void LastRefresh()
    {
    }
}
