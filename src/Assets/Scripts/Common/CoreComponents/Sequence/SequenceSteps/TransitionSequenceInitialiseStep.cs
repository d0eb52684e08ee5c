/*
 * Step that puts the transition directly into the intended state instead of playing toward it.
 */
using UnityEngine;

public class TransitionSequenceInitialiseStep : InstantEventSequenceStep
{
    [SerializeField]
    private DebugTransition transition;

    [SerializeField]
    private DebugTransition.eState intendedTransitionState;

    /// <summary>
    /// Overrides the instant default, so the sequence waits until the transition's State equals the
    /// intended IN or OUT state; Advance does nothing meanwhile.
    /// </summary>
    public override bool HasFinished
    {
        get
        {
            if (TransitionsShouldBeIn && transition.State == DebugTransition.eState.IN)
            {
                return true;
            }
            else if (!TransitionsShouldBeIn && transition.State == DebugTransition.eState.OUT)
            {
                return true;
            }
            return false;
        }
    }

    protected override void Trigger()
    {
        // Passing true when the intended state is IN initialises the transition as IN.
        transition.Initialise(TransitionsShouldBeIn);
    }

    #region Inspector Helper Implementations

    public override string GenerateInspectorDisplayMessage()
    {
        if (TransitionsShouldBeIn)
            return "Initialise IN Transition: " + transition;
        else
            return "Initialise OUT transition: " + transition;
    }

    #endregion

    private bool TransitionsShouldBeIn
    {
        get
        {
            return intendedTransitionState == DebugTransition.eState.IN;
        }
    }
}
