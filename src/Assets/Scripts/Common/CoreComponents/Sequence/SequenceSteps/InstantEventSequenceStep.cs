/*
 * Base for steps whose work happens entirely in Begin, through Trigger. By default they report
 * finished at once, never run concurrently and ignore Advance.
 */
using UnityEngine;

public abstract class InstantEventSequenceStep : MonoBehaviour, ISequenceStep
{
    /// <summary>
    /// Virtual so a subclass can hold the sequence until a condition is met; while this returns
    /// true, Sequence moves to the next step in the same call.
    /// </summary>
    public virtual bool HasFinished
    {
        get
        {
            return true;
        }
    }

    public bool RunConcurrently
    {
        get
        {
            return false;
        }
    }

    public virtual void Begin()
    {
        Trigger();
    }

    public void Advance(float zDeltaTime)
    {

    }

    public bool IsRunning
    {
        get
        {
            return false;
        }
    }

    #region Inspector Helper Implementations

    public abstract string GenerateInspectorDisplayMessage();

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

    protected abstract void Trigger();
}
