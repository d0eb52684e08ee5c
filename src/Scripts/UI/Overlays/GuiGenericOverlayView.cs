using UnityEngine;

/// <summary>
/// Generic version of <see cref="GuiOverlayView"/> that allows fetching of its state with specificity.<br></br>
/// Use this in all project-specific implementations of the state interface.
/// </summary>
public abstract class GuiGenericOverlayView<StateClass> : GuiOverlayView where StateClass : GuiOverlayState
{

	/// <summary>
	/// Sealed so every refresh passes the type check. A mismatched state asserts and skips the
	/// whole refresh, including auto-buttons.
	/// </summary>
	public sealed override void RefreshOverlay(GuiOverlayState zOverlayState)
	{
		StateClass overlayState = zOverlayState as StateClass;
		
		Dbg.AssertMessage(overlayState != null, "Current Gui overlay state doesn't match gui view");

		if (overlayState != null)
		{
			RefreshView(overlayState);
		}
	}
	
	///<summary>
	/// Updates the contents of the dialogue box. Overriding implementations must call
	/// <see cref="RefreshAutoButtonInteractionViews()"/> at a point deemed suitable by the implementer.
	///</summary>
	public virtual void RefreshView(StateClass zOverlayState)
	{
		RefreshAutoButtonInteractionViews();
	}

	protected StateClass ObtainState()
	{
		
		// Null when no state exists for OverlayType or when the state is of another class.
		return SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(OverlayType) as StateClass;
	}
}
