/*
 * Instant step that calls Activate or Deactivate on one IActivatable found on each listed
 * GameObject, depending on the activate flag.
 */
using System.Collections.Generic;
using UnityEngine;

public class ToggleActivatableSequenceStep : InstantEventSequenceStep
{
    [SerializeField]
    private List<GameObject> activatables;

    [SerializeField]
    private bool activate;

    protected override void Trigger()
    {
        foreach (GameObject gameObject in activatables)
        {
            // Objects without an IActivatable are skipped rather than stopping the loop.
            IActivatable toActivate = gameObject.GetComponentInterface<IActivatable>();
            if (toActivate == null)
                continue;
            if (activate)
            {
                toActivate.Activate();
            }
            else
            {
                toActivate.Deactivate();
            }
        }
    }

    #region Inspector Helper Implementations

    public override string GenerateInspectorDisplayMessage()
    {
        // The message names only the action, not the listed objects.
        string message = string.Empty;
        if (activate)
        {
            message += "Activate";
        }
        else
        {
            message += "Deactivate";
        }
        return message;
    }

    #endregion
}
