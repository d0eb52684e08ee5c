/*
 * Base for steps that do nothing on Begin or Advance. They hold a sequence only through an
 * abstract HasFinished condition, which subclasses supply, and never run concurrently.
 */
using UnityEngine;

public abstract class WaitForConditionSequenceStep : MonoBehaviour, ISequenceStep
{
    public abstract bool HasFinished
    {
        get;
    }

    #region ISequenceStep Implementations

    public void Begin()
    {

    }

    public void Advance(float zDeltaTime)
    {

    }

    public bool RunConcurrently
    {
        get
        {
            return false;
        }
    }

    GameObject ISequenceStep.gameObject
    {
        get
        {
            return gameObject;
        }
    }

    #endregion


    #region Inspector Helper Implementations

    public abstract string GenerateInspectorDisplayMessage();

    #endregion
}
