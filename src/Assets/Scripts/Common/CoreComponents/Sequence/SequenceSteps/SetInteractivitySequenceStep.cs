/*
 * Instant step that turns interactivity on or off for each listed GameObject. It acts on every
 * component that implements IGuiInteractiveElement, choosing the call by
 * elementsShouldBeInteractive.
 */
using System.Collections.Generic;
using UnityEngine;

public class SetInteractivitySequenceStep : InstantEventSequenceStep
{
    [SerializeField]
    private List<GameObject> interactiveElements;

    [SerializeField]
    private bool elementsShouldBeInteractive;

    protected override void Trigger()
    {
        foreach (GameObject gameObject in interactiveElements)
        {
            // Gets every component on the object that implements the interface, so one object can
            // switch several elements; an object with none is skipped.
            IGuiInteractiveElement[] interactives = gameObject.GetComponentInterfaces<IGuiInteractiveElement>();
            if (interactives.Length > 0)
            {
                foreach (IGuiInteractiveElement interactive in interactives)
                {
                    if (elementsShouldBeInteractive)
                    {
                        interactive.EnableInteractivity();
                    }
                    else
                    {
                        interactive.DisableInteractivity();
                    }
                }
            }
        }
    }

    #region Inspector Helper Implementations

    public override string GenerateInspectorDisplayMessage()
    {
        // The names are joined with a trailing separator, e.g. "Ok, Back, ".
        string objectNamesInList = string.Empty;
        foreach (GameObject gameObject in interactiveElements)
        {
            objectNamesInList += gameObject.name + ", ";
        }

        if (elementsShouldBeInteractive)
            return "Enable interactivity " + objectNamesInList;
        else
            return "Disable interactivity" + objectNamesInList;
    }

    #endregion
}
