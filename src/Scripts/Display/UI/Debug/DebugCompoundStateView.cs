/*
 * Drives a SequencedCompoundButtonView from an enum state, mapping each state to a named sequence
 * through the States table. RefreshView compares the requested state with CurrentState. A change
 * stores the new state, calls ResetVisuals and starts the new sequence; the same state keeps the
 * running sequence advancing.
 */
using System;
using UnityEngine;

public abstract class DebugCompoundStateView : MonoBehaviour
{
    #region static
    [SerializeField]
    private SequencedCompoundButtonView sequencer;
    #endregion

    #region properties
    public abstract StateString[] States { get; protected set; }
    public SequencedCompoundButtonView Sequencer { get { return sequencer; } }
    protected abstract Enum CurrentState { get; set; }
    #endregion

    public virtual void RefreshView(Enum zState)
    {
        // States are compared by name, so values of different enums with the same name count as
        // equal.
        bool occupyingUncorrectState = !CurrentState.ToString().Equals(zState.ToString());

        if (occupyingUncorrectState == true)
        {
            ChangeState(zState);
        }
        else
        {
            // Same state: the sequencer receives the same name again and advances its running
            // sequence.
            UpdateState(zState);
        }
    }

    protected virtual void ChangeState(Enum zState)
    {
        CurrentState = zState;

        ResetVisuals();

        StateString stateString = GetStateString(zState);
        sequencer.RefreshView(stateString.sequenceName);
    }

    protected virtual void ResetVisuals()
    {
        //Do nothing
    }

    private void UpdateState(Enum zState)
    {
        StateString stateString = GetStateString(zState);
        sequencer.RefreshView(stateString.sequenceName);
    }

    private StateString GetStateString(Enum zState)
    {
        // Scans in table order and returns the first entry whose State equals zState, so any later
        // duplicate entry is never used.
        foreach (StateString stateString in States)
        {
            if (stateString.State.Equals(zState))
            {
                return stateString;
            }
        }

        return null;
    }

    [Serializable]
    public abstract class StateString
    {
        public abstract Enum State { get; set; }

        [SerializeField]
        public string sequenceName;
    }
}
