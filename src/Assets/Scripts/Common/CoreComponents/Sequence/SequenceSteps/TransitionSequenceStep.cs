/*
 * Step that plays a DebugTransition toward the intended IN or OUT state. Begin can first put it in
 * the opposite state. Each Advance call updates the transition, and the step finishes once its
 * State reaches the intended state.
 */
using UnityEngine;

public class TransitionSequenceStep : MonoBehaviour, ISequenceStep
{
    [SerializeField]
    protected DebugTransition transition;

    [SerializeField]
    protected DebugTransition.eState intendedTransitionState;

    /// <summary>
    /// When false, Begin leaves the transition where it is, so the transition continues from its
    /// current state.
    /// </summary>
    [SerializeField]
    private bool initialise = true;


    /// <summary>
    /// Finished only when State equals the intended state; any other state keeps the step running.
    /// </summary>
    public bool HasFinished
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

    public virtual void Begin()
    {
        if (initialise)
        {
            // Initialises to the opposite state so it plays from there, e.g. intended IN means it
            // is first set to OUT.
            transition.Initialise(!TransitionsShouldBeIn);
        }
    }

    public void Advance(float zDeltaTime)
    {
        // With shouldBeIn fixed at true, the argument is just TransitionsShouldBeIn; the time
        // delta is not passed on.
        bool shouldBeIn = true;
        transition.UpdateTransition(TransitionsShouldBeIn == shouldBeIn);
    }


    #region Inspector Helper Implementations

    public string GenerateInspectorDisplayMessage()
    {
        if (TransitionsShouldBeIn)
            return "Transition in: " + transition;
        else
            return "Transition out: " + transition;
    }

    #endregion

    private bool TransitionsShouldBeIn
    {
        get
        {
            return intendedTransitionState == DebugTransition.eState.IN;
        }
    }

    public bool RunConcurrently
    {
        get
        {
            return false;
        }
    }


    #region ISequenceStep

    GameObject ISequenceStep.gameObject
    {
        get
        {
            return gameObject;
        }
    }

    #endregion
}
