/*
 * A button that exposes parameterless pressed, clicked and released events. Each event fires after
 * the base class has done its collider resizing and interaction bookkeeping for that stage.
 */
using UnityEngine;

/// <summary>
/// A very basic button implementation that provides basic events.
/// </summary>
public class GuiSimpleButtonView : GuiAbstractButtonView
{
    private WrappedEvent buttonPressedEvent = new WrappedEvent();
    private WrappedEvent buttonClickedEvent = new WrappedEvent();
    private WrappedEvent buttonReleasedEvent = new WrappedEvent();

    public IListenableEvent ButtonPressedEvent
    {
        get
        {
            return buttonPressedEvent;
        }
    }

    public IListenableEvent ButtonClickedEvent
    {
        get
        {
            return buttonClickedEvent;
        }
    }

    public IListenableEvent ButtonReleasedEvent
    {
        get
        {
            return buttonReleasedEvent;
        }
    }

    /// <summary>
    /// The base runs first, so the collider is already enlarged and the held-down state set when
    /// listeners run.
    /// </summary>
    protected override void HandleButtonPressed()
    {
        base.HandleButtonPressed();
        buttonPressedEvent.Trigger();
    }

    protected override void HandleButtonClicked()
    {
        base.HandleButtonClicked();
        buttonClickedEvent.Trigger();
    }

    /// <summary>
    /// The base runs first, so listeners see the button already released and the collider restored.
    /// </summary>
    protected override void HandleButtonReleased()
    {
        base.HandleButtonReleased();
        buttonReleasedEvent.Trigger();
    }
}
