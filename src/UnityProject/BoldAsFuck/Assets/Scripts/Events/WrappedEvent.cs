/*
 * Wraps a C# event behind register, remove and trigger methods, in a parameterless form and a
 * generic form carrying one argument. Listeners are held in one multicast delegate, so Trigger
 * calls them in the order they were added, and does nothing when none are registered.
 */
using System;
using UnityEngine;

// We define WrappedEvents as [Serializable] in order to see them in the inspector.
// From inspector, also useful for viewing inherited subclasses and casting to them.

[System.Serializable]
public class WrappedEvent : IListenableEvent
{
    private event Action internalEvent;

    public void RegisterListener(Action zListenerToRegister)
    {
        internalEvent += zListenerToRegister;
    }

    public void RemoveListener(Action zListenerToRemove)
    {
        internalEvent -= zListenerToRemove;
    }

    public void Trigger()
    {
        // The event field is null before any listener is added and after every one is removed, so
        // this check keeps Trigger from throwing.
        if (this.internalEvent != null)
        {
            this.internalEvent.Invoke();
        }
    }

    public void LogListeners()
    {
        if (this.internalEvent == null)
        {
            return;
        }

        Delegate[] invocationList = this.internalEvent.GetInvocationList();
        foreach (Delegate listener in invocationList)
        {
        }
    }
}

public class WrappedEvent<T> : IListenableEvent<T>
{
    /// <summary>
    /// Protected, so subclasses can reach the delegate directly as well as through Trigger.
    /// </summary>
    protected event Action<T> internalEvent;

    public void RegisterListener(Action<T> zListenerToRegister)
    {
        internalEvent += zListenerToRegister;
    }

    public void RemoveListener(Action<T> zListenerToRemove)
    {
        // Removing an action that was never added leaves the event unchanged; an action added
        // twice loses one copy per call.
        internalEvent -= zListenerToRemove;
    }

    public void Trigger(T zEventArgument)
    {
        if (this.internalEvent != null)
        {
            this.internalEvent.Invoke(zEventArgument);
        }
    }

    public void LogListeners()
    {
        if (this.internalEvent == null)
        {
            return;
        }

        Delegate[] invocationList = this.internalEvent.GetInvocationList();
        foreach (Delegate listener in invocationList)
        {
        }
    }
}
