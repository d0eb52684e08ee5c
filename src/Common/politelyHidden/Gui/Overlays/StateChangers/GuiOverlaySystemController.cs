/*
 * Opens, closes and advances GUI overlays by editing the overlay state container in the
 * StateManager singleton's GUI state. Opening first makes sure a state exists for the type, built
 * by the factory from the optional initial configuration, then steers a transitioning state toward
 * TRANSITIONING_IN. Closing steers it toward TRANSITIONING_OUT. The state is removed when
 * MarkTransitionComplete reports an OUT transition, or at once for immediate kills,
 * non-transitioning states or states already OUT.
 */
using UnityEngine;

public class GuiOverlaySystemController
{
	/// <summary>
	/// Drives an overlay from a boolean: true opens it with the optional configuration, false does
	/// a normal, non-immediate close.
	/// </summary>
	public void EnsureOverlayOpenMatches(eGuiOverlayType zOverlayType, bool zShouldBeOpen, GuiOverlayInitialConfiguration zInitialConfig = null)
	{
		if (zShouldBeOpen)
		{
			EnsureOverlayOpen(zOverlayType, zInitialConfig);
		}
		else
		{
			EnsureOverlayClosed(zOverlayType);
		}
	}

	/// <summary>
	/// Safe to call repeatedly: the configuration only matters when no state exists yet, and a
	/// transitioning state is steered in, so an overlay caught fading out turns back.
	/// </summary>
	public void EnsureOverlayOpen(eGuiOverlayType zOverlayType, GuiOverlayInitialConfiguration zInitialConfig = null)
	{
		EnsureOverlayStateExists(zOverlayType, zInitialConfig);
		
		var overlayState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(zOverlayType);

		//NOTE: even if a persistent overlay, we will ensure (for example) that it has faded in
		var maybeTransitioningState = overlayState as TransitioningGuiOverlayState;
		if (maybeTransitioningState != null)
		{
			EnsureOverlayEnters(maybeTransitioningState);
		}
	}

    /// <summary>
    /// Unlike EnsureOverlayOpen, this sets TRANSITIONING_IN whatever the current phase is, so an
    /// overlay already IN replays its entry.
    /// </summary>
    public void ForceOverlayTransitionIn(eGuiOverlayType zOverlayType, GuiOverlayInitialConfiguration zInitialConfig = null)
    {
        EnsureOverlayStateExists(zOverlayType, zInitialConfig);

        var overlayState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(zOverlayType);

        //NOTE: even if a persistent overlay, we will ensure (for example) that it has faded in
        var maybeTransitioningState = overlayState as TransitioningGuiOverlayState;
        if (maybeTransitioningState != null)
        {
            ForceOverlayEnters(maybeTransitioningState);
        }
    }

	/// <summary>
	/// Does nothing when no state of this type exists. With zImmediateKill true, or for a
	/// non-transitioning state, the state is removed at once with no outro.
	/// </summary>
	public void EnsureOverlayClosed(eGuiOverlayType zOverlayType, bool zImmediateKill = false)
	{
		GuiOverlayStateContainer container = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer;
		if (container.DoesOverlayStateExist(zOverlayType))
		{
			var overlayState = container.GetOverlayState(zOverlayType);
			var maybeTransitioningState = overlayState as TransitioningGuiOverlayState;
			if (maybeTransitioningState != null && zImmediateKill == false)
			{
				EnsureOverlayLeaves(maybeTransitioningState);
			}
			else
			{
				EnsureOverlayStateRemoved(zOverlayType);
			}
		}
	}

	/// <summary>
	/// An OUT transition ends the overlay by removing its state; any other type sets the phase that
	/// TransitionTypeEnum gives as complete for it.
	/// </summary>
	public void MarkTransitionComplete(eGuiOverlayType zOverlayType, eTransitionType zTransitionType)
	{
		if (zTransitionType == eTransitionType.OUT)
		{
			EnsureOverlayStateRemoved(zOverlayType);
		}
		else
		{
			GuiOverlayStateContainer container = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer;
			var maybeTransitioningState = container.GetOverlayState(zOverlayType) as TransitioningGuiOverlayState;
			if (maybeTransitioningState != null)
			{
				IWritableTransitioningGuiOverlayState transitioningState = maybeTransitioningState;
				transitioningState.TransitionPhase = TransitionTypeEnum.GetCompletePhase(zTransitionType);
			}
			else
			{
				Debug.LogError("attempt to mark transition complete on non-transitioning overlay " + zOverlayType);
				return;
			}
		}
	}

    private GuiOverlayState RetrieveOverlayState(eGuiOverlayType zOverlayType)
    {
        return SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(zOverlayType);
    }

    private void EnsureOverlayStateRemoved(eGuiOverlayType zOverlayType)
    {
        GuiOverlayStateContainer container = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer;
        IWritableGuiOverlayStateContainer writableContainer = container;
        writableContainer.RemoveOverlayStatesOfType(zOverlayType);
    }

	/// <summary>
	/// Adds a state only when none exists for the type, so a second call never stacks another state
	/// and its configuration is ignored.
	/// </summary>
	private void EnsureOverlayStateExists(eGuiOverlayType zOverlayType, GuiOverlayInitialConfiguration zInitialConfig = null)
	{
		GuiOverlayStateContainer container = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer;
		if (container.DoesOverlayStateExist(zOverlayType) == false)
		{
			IWritableGuiOverlayStateContainer writableContainer = container;
			writableContainer.AddOverlayState(GuiOverlayStateFactory.Build(zOverlayType, zInitialConfig));
		}
	}

	/// <summary>
	/// Phase table for opening: TRANSITIONING_IN and IN stay as they are, while NONE,
	/// TRANSITIONING_OUT and OUT become TRANSITIONING_IN. For example, an overlay halfway through
	/// fading out reverses and keeps its existing state object.
	/// </summary>
	private void EnsureOverlayEnters(TransitioningGuiOverlayState zTransitioningOverlayState)
	{
		switch(zTransitioningOverlayState.TransitionPhase)
		{
			case eTransitionPhase.TRANSITIONING_IN: 
			case eTransitionPhase.IN:
			//NOTE: is fine to already be in, if asked to go in again
			break;

			case eTransitionPhase.NONE:
			case eTransitionPhase.TRANSITIONING_OUT:
			case eTransitionPhase.OUT:
			{
				IWritableTransitioningGuiOverlayState writableState = zTransitioningOverlayState;
				writableState.TransitionPhase = eTransitionPhase.TRANSITIONING_IN;
			}
			break;

			default:
				Debug.LogError("unrecognised transition phase " + zTransitioningOverlayState.TransitionPhase);
			break;
		}
	}

    private void ForceOverlayEnters(TransitioningGuiOverlayState zTransitioningOverlayState)
    {
        IWritableTransitioningGuiOverlayState writableState = zTransitioningOverlayState;
        writableState.TransitionPhase = eTransitionPhase.TRANSITIONING_IN;
    }

	/// <summary>
	/// Phase table for closing: OUT is removed at once, TRANSITIONING_OUT is left alone, and NONE,
	/// TRANSITIONING_IN and IN become TRANSITIONING_OUT, so a half-entered overlay turns around.
	/// </summary>
	private void EnsureOverlayLeaves(TransitioningGuiOverlayState zTransitioningOverlayState)
	{
		switch(zTransitioningOverlayState.TransitionPhase)
		{
			case eTransitionPhase.OUT:
				EnsureOverlayStateRemoved(zTransitioningOverlayState.OverlayType);
			break;

			case eTransitionPhase.TRANSITIONING_OUT:
			//NOTE: already transitioning out
			break;

			case eTransitionPhase.NONE:
			case eTransitionPhase.TRANSITIONING_IN:
			case eTransitionPhase.IN:
			{
				IWritableTransitioningGuiOverlayState writableState = zTransitioningOverlayState;
				writableState.TransitionPhase = eTransitionPhase.TRANSITIONING_OUT;
			}
			break;

			default:
				Debug.LogError("unrecognised transition phase " + zTransitioningOverlayState.TransitionPhase);
			break;
		}
	}
}
