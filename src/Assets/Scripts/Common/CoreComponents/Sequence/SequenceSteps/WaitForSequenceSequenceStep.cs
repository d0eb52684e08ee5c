/*
 * Step that holds its sequence until another Sequence reports finished. It does not begin or
 * advance that Sequence itself.
 */
using UnityEngine;

public class WaitForSequenceSequenceStep : WaitForConditionSequenceStep
{
    [SerializeField]
    private Sequence targetSequence;

    public override bool HasFinished
    {
        get
        {
            // An unassigned target counts as finished, so the step passes straight through.
            return (targetSequence == null || targetSequence.HasFinished != false);
        }
    }

    #region Inspector Helper Implementations

    public override string GenerateInspectorDisplayMessage()
    {
        string targetSequenceName = (targetSequence != null) ? targetSequence.name : "NONE";
        return "Wait for sequence " + targetSequenceName + " to complete.";
    }

    #endregion
}
