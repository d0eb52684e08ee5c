using UnityEngine;

/// <summary>
/// Also Generic/Singular
/// A basic button implementation that can be provided with - 
/// (or create-from-scratch) whatever EventArgs you'd like when 
/// these events happen.
/// 
/// This allows you to easily create buttons that provide specific 
/// data to its Events, without introducing additional scripts
/// that only exist to channel generic data through.
/// 
/// See BuildEventArgs() for more info.
/// </summary>
public abstract class GuiGenericButtonView<T> : GuiAbstractButtonView where T : System.EventArgs
{
    /// <summary>
    /// This is called when building the EventArgs to be given to your Events.
    /// 
    /// This is a chance to provide your event with additional data.
    /// </summary>
    protected abstract T BuildEventArgs();

    /// <summary>
    /// The events are separate. Each is triggered with args built fresh for that event.
    /// </summary>
    private WrappedEvent<T> buttonPressedEvent = new WrappedEvent<T>();
    private WrappedEvent<T> buttonClickedEvent = new WrappedEvent<T>();
    private WrappedEvent<T> buttonReleasedEvent = new WrappedEvent<T>();

    protected GuiGenericButtonView()
        : base()
    {
    }

    public IListenableEvent<T> ButtonPressedEvent
    {
        get
        {
            return buttonPressedEvent;
        }
    }

    public IListenableEvent<T> ButtonClickedEvent
    {
        get
        {
            return buttonClickedEvent;
        }
    }

    public IListenableEvent<T> ButtonReleasedEvent
    {
        get
        {
            return buttonReleasedEvent;
        }
    }

    protected override void HandleButtonPressed()
    {
        base.HandleButtonPressed();
        // BuildEventArgs runs after the base handler, so IsBeingHeldDown is already true and the
        // collider enlarged when the args are built.
        T eventArgs = BuildEventArgs();
        buttonPressedEvent.Trigger(eventArgs);
    }

    protected override void HandleButtonClicked()
    {
        base.HandleButtonClicked();
        T eventArgs = BuildEventArgs();
        buttonClickedEvent.Trigger(eventArgs);
    }

    protected override void HandleButtonReleased()
    {
        base.HandleButtonReleased();
        T eventArgs = BuildEventArgs();
        // Built after the base release, so IsBeingHeldDown is already false.
        buttonReleasedEvent.Trigger(eventArgs);
    }
}
