/*
 * Tracks the queue of permissions being worked through and the step the run is on. NewQueue starts
 * a run in START_QUEUE. QueueStarted moves to WAIT_FOR_POPUP, PopupProcessed to
 * PROCESS_NEXT_ELEMENT and ProcessingElement to WAIT_FOR_ELEMENT. ElementProcessed either drops
 * the head and returns to PROCESS_NEXT_ELEMENT or ends the run. Ending sets IDLE and discards the
 * queue, so members that read the queue need HaveQueue to be true first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PermissionsWorkerState
{
    #region queue
    public enum eState
    {
        NONE = 0,
        IDLE = 1,
        START_QUEUE = 2,
        PROCESS_NEXT_ELEMENT = 3,
        WAIT_FOR_POPUP = 5,
        WAIT_FOR_ELEMENT = 6
    }

    public eState State { get { return state; } }

    private eState state = eState.IDLE;

    private PermissionsWorkerQueue queue;

    public bool HaveQueue
    {
        get { return (queue != null); }
    }

    /// <summary>
    /// Reads the head of the list; an empty or null queue has no element to return.
    /// </summary>
    public PermissionQueueElement Next
    {
        get { return queue.elements[0]; }
    }

    public bool WaitingForPopup 
    { 
        get { return (state == eState.WAIT_FOR_POPUP); } 
    }

    public void NewQueue(List<PermissionQueueElement> zList)
    {
        queue = new PermissionsWorkerQueue();
        // Keeps the caller's list itself, not a copy, so later changes to that list show up in the
        // queue.
        queue.elements = zList;
        state = eState.START_QUEUE;
    }

    public void UpdateQueue(List<PermissionQueueElement> zList)
    {
        queue.elements = zList;
    }

    public void RemoveElement(eAppPermissionType zPermission)
    {
        // Removes every entry for the permission, duplicates included, and ends the run if that
        // empties the list.
        queue.elements.RemoveAll(p => p.permission == zPermission);

        if(queue.elements.Count == 0)
        {
            QueueEnded();
        }
    }

    public void QueueStarted()
    {
        state = eState.WAIT_FOR_POPUP;
    }

    public void PopupProcessed()
    {
        state = eState.PROCESS_NEXT_ELEMENT;
    }

    public void ProcessingElement()
    {
        state = eState.WAIT_FOR_ELEMENT;
    }

    public void ElementProcessed()
    {
        // With one element or fewer left, the run ends without removing the head, since the whole
        // queue is discarded.
        if(queue.elements.Count <= 1)
        {
            QueueEnded();
        }
        else
        {
            queue.RemoveFirst();
            state = eState.PROCESS_NEXT_ELEMENT;
        }
    }

    public void QueueEnded()
    {
        state = eState.IDLE;
        queue = null;
    }

    public AppPermission.eState GetHighestPriorityElement()
    {
        // Sorts the list in place, so Next afterwards returns this same element. The order is
        // NEED_APP_SETTINGS, then NEED_SYSTEM_POPUP, then everything else. List.Sort is not
        // stable, so tied entries can change places.
        queue.elements.Sort(SortByPriority);

        return queue.elements[0].state;
    }

    private static int SortByPriority(PermissionQueueElement zA, PermissionQueueElement zB)
    {
        AppPermission.eState a = zA.state;
        AppPermission.eState b = zB.state;

        switch (a)
        {
            case AppPermission.eState.NONE:
            case AppPermission.eState.NORMAL:
                // NONE and NORMAL sort after either state that needs user action, and tie with
                // each other and with unlisted states.
                if (b == AppPermission.eState.NEED_APP_SETTINGS || b == AppPermission.eState.NEED_SYSTEM_POPUP) return 1;
                return 0;
            case AppPermission.eState.NEED_APP_SETTINGS:
                if (b == AppPermission.eState.NEED_APP_SETTINGS) return 0;
                return -1;
            case AppPermission.eState.NEED_SYSTEM_POPUP:
                if (b == AppPermission.eState.NEED_APP_SETTINGS) return 1;
                else if (b == AppPermission.eState.NEED_SYSTEM_POPUP) return 0;
                else return -1;

            default:
                if (b == AppPermission.eState.NEED_APP_SETTINGS || b == AppPermission.eState.NEED_SYSTEM_POPUP) return 1;
                return 0;
        }
    }

    public override string ToString()
    {
        string s = string.Empty;

        if (queue != null)
        {
            s += "Queue length - " + queue.elements.Count;
            s += "\n state - " + state;
            foreach (PermissionQueueElement e in queue.elements)
            {
                s += "\n queue element: " + e.permission + " -- " + e.state;
            }
        }
        else
        {
            s += "Queue is null";
        }

        return s;
    }

    #endregion
}

public class PermissionQueueElement
{
    public eAppPermissionType permission;
    public AppPermission.eState state;
}

public class PermissionsWorkerQueue
{
    public List<PermissionQueueElement> elements;

    public void Add(PermissionQueueElement zRequest)
    {
        elements.Add(zRequest);
    }

    public void RemoveFirst()
    {
        elements.RemoveAt(0);
    }
}
