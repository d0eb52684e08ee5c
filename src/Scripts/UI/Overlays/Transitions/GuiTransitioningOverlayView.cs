using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Generic variant of <see cref="GuiGenericOverlayView{StateClass}"/>, but additionally includes the ability to animate the overlay
/// with transitions described in <see cref="TransitioningGuiOverlayState"/>'s instances.
/// </summary>
public abstract class GuiTransitioningOverlayView<StateClass> : GuiGenericOverlayView<StateClass> where StateClass : TransitioningGuiOverlayState
{

    /// <summary> Cache all contained transition components to provide an overview over what is accessible. </summary>
	protected List<GuiOverlayTransition> transitions = new List<GuiOverlayTransition>();

	public override void PrepareForDeviceType(eDeviceType zDeviceType)
	{
		base.PrepareForDeviceType(zDeviceType);
		// Includes inactive children so transitions on disabled objects are found.
		GuiOverlayTransition[] transitionsInChildren = GetComponentsInChildren<GuiOverlayTransition>(true);
		transitions.AddRange(transitionsInChildren);
	}
	
	// Allow interaction only if not mid-transition.
	protected override bool IsAllowingInteraction
	{
		get
		{
			// we're looking for state of current overlay
			TransitioningGuiOverlayState state = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(OverlayType) as TransitioningGuiOverlayState;
			// A missing state counts as not mid-transition.
			bool isMidTransition = false;
			if (state != null)
			{
				isMidTransition = state.IsMidTransition;
			}
			return base.IsAllowingInteraction && !isMidTransition;
		}
	}
	
	
	///<summary>
	/// Updates the contents of the dialogue box. Overriding implementations must call
	/// <see cref="RefreshAutoButtonInteractionViews()"/> at a point deemed suitable by the implementer.
	///</summary>
	public override void RefreshView(StateClass zOverlayState)
	{
		base.RefreshView(zOverlayState);
		RefreshSequence(zOverlayState);
	}
	

	///<summary>
	/// A state class that is holding data about a currently active transition will use this to synchronize corresponding
	/// tweens to an overlay.
	///</summary>
	protected void RefreshSequence(StateClass zState)
	{
		// Each call advances the sequence by Time.deltaTime, so refreshing twice in one frame
		// advances it twice.
		if (zState.IsMidTransition)
		{
			eTransitionType transitionType = TransitionPhaseEnum.GetTransitionType(zState.TransitionPhase);
			
			GuiOverlayTransition transition = FindTransition(transitionType, zState.InOverlayTransitionType, zState.OutOverlayTransitionType);
			// Without a matching transition the phase ends at once, so listeners still receive the
			// finished event.
			if (transition == null)
			{
				// if there is no animation for this overlay, we can't go further
				HandleTransitionNotFound(zState);
				return;
			}
			Sequence sequence = transition.Sequence;

			if (!sequence.IsRunning)
			{
				sequence.Begin();
				OnTransitionSequenceStarted(zState.TransitionPhase);
			}
			sequence.Advance(Time.deltaTime);

			if (sequence.HasFinished)
			{
				OnTransitionEnded(zState.TransitionPhase);
			}
		}
	}

	protected void HandleTransitionNotFound(StateClass zState)
	{
		OnTransitionEnded(zState.TransitionPhase);
	}
	
	
	protected virtual void OnTransitionEnded(eTransitionPhase zTransitionPhase)
	{
		switch (zTransitionPhase)
		{
			// If the sequence is currently not supposed to execute anymore, notify observer, so
			// that they know that they can e.g. change screen.
			case eTransitionPhase.TRANSITIONING_IN:
				// Interactivity is switched back on only when an intro ends. Ending an outro does
				// not enable it.
				EnableInteractivity();
				inputEvent.Trigger(new GuiOverlayFinishedIntroEventArgs(OverlayType));
				break;
			case eTransitionPhase.TRANSITIONING_OUT:
				inputEvent.Trigger(new GuiOverlayFinishedOutroEventArgs(OverlayType));
				break;
			default:
				Debug.LogError("unexpected transition phase " + zTransitionPhase);
				break;
		}
	}
	
	protected virtual void OnTransitionSequenceStarted(eTransitionPhase zState)
	{
	}
	

	
	private GuiOverlayTransition FindTransition(eTransitionType zTransitionType, eGuiOverlayTransitionType zInOverlayTransitionType, eGuiOverlayTransitionType zOutOverlayTransitionType)
	{
		// OUT uses the out-transition type, and every other type uses the in-transition type.
		eGuiOverlayTransitionType transitionOverlayType = zInOverlayTransitionType;
		if (zTransitionType == eTransitionType.OUT)
		{
			transitionOverlayType = zOutOverlayTransitionType;
		}

		// The first matching transition wins.
		foreach (GuiOverlayTransition cTransition in transitions)
		{
			if (cTransition.TransitionType == zTransitionType
				&& cTransition.OverlayTransitionType == transitionOverlayType)
			{
				return cTransition;
			}
		}

		return null;
	}
}
