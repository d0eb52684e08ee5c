using UnityEngine;

/// <summary>
/// Provides an abstract Gui object for all other associated script classes to inherit from. This script defines method
/// signatures to respond to various of the Gui object's stages within its lifecycle.
/// </summary>
/// <typeparam name="StateClass">The state type that this class relates to.</typeparam>
public abstract class GuiGenericScreenView<StateClass> : GuiScreenView
    where StateClass : GuiScreenState
{
    #region Methods

    /// <summary>
    /// Sets / updates this screen so it matches the given GuiScreenState. This will either update any underlying dynamic
    /// Gui elements and / or start an animation if such a concept applies to the screen.
    /// </summary>
    /// <param name="zScreenState"></param>
    public sealed override void RefreshScreen(GuiScreenState zScreenState)
    {
        //Checking the generic gui element is of the correct type as passed into this class.
        StateClass screenState = zScreenState as StateClass;
        Dbg.AssertMessage(screenState != null, "Current Gui screen state doesn't match gui view");

        // A mismatched state asserts and is then skipped, leaving the view as it was.
        if (screenState != null)
        {
            RefreshView(screenState);
        } 
    }

    /// <summary>
    /// Overrides must call base to keep auto button interaction views refreshed.
    /// </summary>
    public virtual void RefreshView(StateClass zScreenState)
    {
        RefreshAutoButtonInteractionViews();
    }

    /// <summary>
    /// Null when the current screen is not a StateClass.
    /// </summary>
    protected static StateClass ObtainScreenState()
    {
        return StateManager.Instance.AppState.GuiState.CurrentScreen as StateClass;
    }
    #endregion
}
