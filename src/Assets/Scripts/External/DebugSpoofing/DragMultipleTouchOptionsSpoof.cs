/*
 * A drag spoof that picks its widget and pixel offset at random from option sets before starting.
 * SelectOption chooses a set by index, and SelectDrag then picks one drag from that set or none.
 * When nothing is picked, StartTouch cancels the touch instead of starting it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


/// <summary>
/// One candidate set: the drags that may be chosen for a given option index.
/// </summary>
[System.Serializable]
public class DragOption
{
    public GameObject Object;
    [SerializeField]
    public List<MultipleWidgetDrag> possibleDrags = new List<MultipleWidgetDrag>();
}

public class DragMultipleTouchOptionsSpoof : DragWidgetTouchSpoof
{
    [SerializeField]
    public List<DragOption> dragOptions = new List<DragOption>();

    private bool hasSelected = false;

    public override void StartTouch()
    {
        if (hasSelected)
        {
            base.StartTouch();
        }
        else
        {
            Cancel();
        }
    }

    /// <summary>
    /// Unlike the base class, this only requires a widget to be assigned, not that it be active.
    /// </summary>
    public override bool Valid
    {
        get
        {
            if(targetWidget == null)
            {
                return false;
            }
            return true;
        }
    }
    protected virtual void SelectOption(int zSet)
    {
        hasSelected = false;
        SelectDrag(zSet);
    }
    private void SelectDrag(int zSet)
    {
        if(dragOptions == null || dragOptions.Count<1)
        {
            return;
        }
        // zSet must be a valid index into dragOptions.
        List<MultipleWidgetDrag> drags = dragOptions[zSet].possibleDrags;
        if(drags.Count < 1)
        {
            return;
        }
        // The integer overload excludes the maximum, so with 2 drags the result is -1, 0 or 1, and
        // -1 leaves nothing selected.
        int index = UnityEngine.Random.Range(-1, drags.Count);
        if(index == -1)
        {
            hasSelected = false;
            return;
        }
        MultipleWidgetDrag drag = drags[index];
        targetWidget = drag.start;
        dragEndRelative = drag.endPosition;
        hasSelected = true;
    }
}
