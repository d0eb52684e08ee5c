/*
 * Base for screen views that play transition sequences while their state is transitioning in or
 * out. Each refresh picks the child transition matching the phase and construction info, begins it
 * if it is not running, and advances it by the frame time. Once it finishes, or if none matches, a
 * finished-intro or finished-outro event is raised. Interaction is refused while the global
 * current screen state reports it is mid-transition, and LastRefresh resets every transition's
 * sequence.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Provides an abstract Gui object for all other associated script classes to inherit from. This script defines method
/// signatures to respond to various of the Gui object's stages within its lifecycle.
/// </summary>
/// <typeparam name="StateClass">The state type that this class relates to.</typeparam>
public abstract class GuiTransitioningScreenView<StateClass> : GuiGenericScreenView<StateClass>
    where StateClass : TransitioningGuiScreenState
{
    protected List<GuiScreenTransition> transitions = new List<GuiScreenTransition>();

    protected override bool IsAllowingInteraction
    {
        get
        {
            TransitioningGuiScreenState screenState = StateManager.Instance.AppState.GuiState.CurrentScreen as TransitioningGuiScreenState;
            // Reads the global current screen state rather than a state passed in.
            return base.IsAllowingInteraction && !screenState.IsMidTransition;
        }
    }
    #region Core Lifetime Etc

    protected override void Awake()
    {
        base.Awake();
        // Collected once in Awake. GetComponentsInChildren without true skips children that are
        // inactive at that moment.
        GuiScreenTransition[] foundTransitions = GetComponentsInChildren<GuiScreenTransition>();
        transitions.AddRange(foundTransitions);
    }

    #endregion

    #region Methods

    public override void RefreshView(StateClass zScreenState)
    {
        base.RefreshView(zScreenState);

        RefreshSequence(zScreenState);
    }

    /// <summary>
    /// Called by the container when switching away from this screen, so every sequence starts fresh
    /// the next time the screen is shown.
    /// </summary>
    public override void LastRefresh()
    {
        base.LastRefresh();
        foreach (GuiScreenTransition transition in transitions)
        {
            transition.ResetSequence();
        }
    }

    protected void RefreshSequence(StateClass zState)
    {
        //Constantly check for having finished transitioning in and out.
        if  (zState.TransitionPhase == eTransitionPhase.TRANSITIONING_IN
            || zState.TransitionPhase == eTransitionPhase.TRANSITIONING_OUT)
        {
            GuiScreenTransition chosenTransition = ChooseTransition(zState);

            // With no matching transition the phase ends at once, so the finished event still
            // fires.
            if (chosenTransition == null)
            {
                HandleNullSequence(zState);
                return;
            }

            Sequence transitionSequence = chosenTransition.Sequence;

            // Begins only when not running, so repeated refreshes continue one playthrough. Before
            // an intro begins, every intro transition is reset.
            if (transitionSequence.IsRunning == false)
            {
                if (zState.TransitionPhase == eTransitionPhase.TRANSITIONING_IN)
                {
                    ResetIntroTransitions(zState);
                }
                transitionSequence.Begin();
                OnTransitionSequenceStarted(zState);
            }

            // Advances on the same call as Begin, so the first frame already moves the sequence by
            // Time.deltaTime.
            transitionSequence.Advance(Time.deltaTime);

            if (transitionSequence.HasFinished)
            {
                OnTransitionSequenceEnded(zState);
            }
        }
    }

    protected void HandleNullSequence(StateClass zState)
    {
        OnTransitionSequenceEnded(zState);
    }

    /// <summary>
    /// The end of an intro raises the finished-intro event and re-enables interactivity. The end of
    /// an outro reports the construction info's transition type.
    /// </summary>
    protected virtual void OnTransitionSequenceEnded(StateClass zState)
    {
        switch (zState.TransitionPhase)
        {
            case eTransitionPhase.TRANSITIONING_IN:

                inputEvent.Trigger(new GuiScreenFinishedIntroAnimationEventArgs());
                EnableInteractivity();

                break;

            case eTransitionPhase.TRANSITIONING_OUT:

                inputEvent.Trigger(new GuiScreenFinishedOutroAnimationEventArgs(zState.ConstructionInfo.transitionType));

                break;
        }
    }

    protected virtual void OnTransitionSequenceStarted(StateClass zState)
    {
    }
    #endregion

    /// <summary>
    /// Returns the first transition whose phase matches. A state without construction info matches
    /// only DESERIALISATION_INTRO; otherwise the transition type must equal the construction
    /// info's. An intro phase with null info picks the first TRANSITIONING_IN transition of type
    /// DESERIALISATION_INTRO.
    /// </summary>
    private GuiScreenTransition ChooseTransition(TransitioningGuiScreenState zState)
    {
        foreach (GuiScreenTransition transition in transitions)
        {
            if (MatchingTransitionState(transition.TransitionState, zState.TransitionPhase))
            {
                if (zState.ConstructionInfo == null && transition.TransitionType == eGuiScreenTransitionType.DESERIALISATION_INTRO)
                {
                    return transition;
                }

                if (zState.ConstructionInfo != null && transition.TransitionType == zState.ConstructionInfo.transitionType)
                {
                    return transition;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Resets every intro transition, not only the chosen one.
    /// </summary>
    private void ResetIntroTransitions(StateClass zState)
    {
        foreach (GuiScreenTransition transition in transitions)
        {
            if (transition.TransitionState == eTransitionPhase.TRANSITIONING_IN)
            {
                transition.Reset();
            }
        }
    }

    private bool MatchingTransitionState(eTransitionPhase zA, eTransitionPhase zB)
    {
        if (zA == zB)
        {
            return true;
        }
        return false;
    }
}
