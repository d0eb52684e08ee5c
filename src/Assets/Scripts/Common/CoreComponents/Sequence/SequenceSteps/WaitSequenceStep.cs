/*
 * Step that holds its sequence for a fixed duration. Time is counted from Begin by adding up the
 * deltas that Advance receives.
 */
using UnityEngine;

public class WaitSequenceStep : MonoBehaviour, ISequenceStep
{
    [SerializeField]
    private float duration = 2.0f;

    private float timeElapsed;


    public virtual void Begin()
    {
        timeElapsed = 0;
    }

    public void Advance(float zDeltaTime)
    {
        // Sequence passes Time.deltaTime, so the wait is in scaled game seconds.
        timeElapsed += zDeltaTime;
    }

    public bool HasFinished
    {
        get
        {
            // Example: duration 2 at 0.5 per Advance finishes after the fourth call; a duration of
            // 0 or less finishes right after Begin.
            return timeElapsed >= duration;
        }
    }

    public bool RunConcurrently
    {
        get
        {
            return false;
        }
    }

    #region Inspector Helper Implementations

    public string GenerateInspectorDisplayMessage()
    {
        return "Wait for " + duration + " seconds.";
    }

    #endregion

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
