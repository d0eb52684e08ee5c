/*
 * An input field that asks a sibling GuiRemoteInteractiveElement whether input is allowed and
 * republishes the base UIInput's text callbacks as listenable events. Awake finds the sibling and
 * hooks submit, change and cancel to handlers that trigger the wrapped events. Drag, press,
 * selection and submit do nothing when interaction is disallowed. Selection otherwise raises
 * FieldSelectedEvent and starts blocking interaction through the sibling until deselection. On
 * disable the field drops focus and closes any on-screen keyboard, and multi-line labels display
 * text with long words broken up.
 */
using UnityEngine;

[RequireComponent( typeof( GuiRemoteInteractiveElement ) )]
public class GuiInputFieldView : UIInput
{
    /// <summary>
    /// Found in Awake; while it is missing IsInteractionAllowed is false, so every gated path is a
    /// no-op.
    /// </summary>
    private GuiRemoteInteractiveElement remoteInteractiveElement;

    private readonly WrappedEvent<GuiInputFieldEventArgs> fieldSubmittedEvent = new WrappedEvent<GuiInputFieldEventArgs>();
    private readonly WrappedEvent<GuiInputFieldEventArgs> fieldChangedEvent = new WrappedEvent<GuiInputFieldEventArgs>();
    private readonly WrappedEvent<GuiInputFieldEventArgs> fieldCancelledEvent = new WrappedEvent<GuiInputFieldEventArgs>();
    private readonly WrappedEvent<GuiInputFieldEventArgs> fieldSelectedEvent = new WrappedEvent<GuiInputFieldEventArgs>();

    public IListenableEvent<GuiInputFieldEventArgs> FieldSubmittedEvent
    {
        get
        {
            return fieldSubmittedEvent;
        }
    }

    public IListenableEvent<GuiInputFieldEventArgs> FieldChangedEvent
    {
        get
        {
            return fieldChangedEvent;
        }
    }

    public IListenableEvent<GuiInputFieldEventArgs> FieldSelectedEvent
    {
        get
        {
            return fieldSelectedEvent;
        }
    }

    public IListenableEvent<GuiInputFieldEventArgs> FieldCancelledEvent
    {
        get
        {
            return fieldCancelledEvent;
        }
    }

    private bool IsInteractionAllowed
    {
        get
        {
            return remoteInteractiveElement != null && remoteInteractiveElement.IsInteractionAllowed;
        }
    }

    protected virtual void Awake()
    {
        remoteInteractiveElement = GetComponent<GuiRemoteInteractiveElement>();
        Dbg.AssertMessage( remoteInteractiveElement != null, "GuiInputFieldViewTextField should be on an object with a GuiInputFieldView" );

        // Registered once here, so each base callback triggers exactly one wrapped event per
        // firing.
        onSubmit.Add( new EventDelegate( HandleTextSubmitted ) );
        onChange.Add( new EventDelegate( HandleTextChanged ) );
        onCancel.Add( new EventDelegate( HandleTextCancelled ) );
    }

    protected override void OnDrag( Vector2 delta )
    {
        if( !IsInteractionAllowed )
        {
            return;
        }

        remoteInteractiveElement.HandleInteractionThisFrame();
        base.OnDrag( delta );
    }

    protected override void OnPress( bool isPressed )
    {
        if( !IsInteractionAllowed )
        {
            return;
        }

        remoteInteractiveElement.HandleInteractionThisFrame();
        base.OnPress( isPressed );
    }

    protected override void OnSelect( bool isSelected )
    {
        if( isSelected )
        {
            if( !IsInteractionAllowed )
            {
                RemoveFocus();

                // Setting both this and UICamera.selectedObject to null so the input field doesn't attempt to create a keyboard when it is enabled
                if( UICamera.selectedObject == gameObject )
                {
                    UICamera.selectedObject = null;
                }

                // Returning before base.OnSelect means the field never becomes selected while
                // interaction is disallowed.
                return;
            }
            else
            {
                fieldSelectedEvent.Trigger( new GuiInputFieldEventArgs( string.Empty ) );
                remoteInteractiveElement.HandleStartBlockingInteraction();
            }
        }
        else
        {
            // Deselection stops blocking even when interaction is no longer allowed, so blocking
            // started on selection cannot stay on.
            remoteInteractiveElement.HandleStopBlockingInteraction();
        }

        // Both allowed selection and deselection register interaction before the base class
        // processes them.
        remoteInteractiveElement.HandleInteractionThisFrame();
        base.OnSelect( isSelected );
    }

    protected override void Update()
    {
        // Losing permission while focused drops focus every frame until the field is deselected.
        if( !IsInteractionAllowed && isSelected )
        {
            RemoveFocus();
        }

        base.Update();
    }

    protected override void OnDisable()
    {
        RemoveFocus();
        EnsureKeyboardClosed();
        base.OnDisable();
    }

    /// <summary>
    /// Deactivates and forgets the keyboard so KeyboardIsOpen reports false afterwards; does
    /// nothing when there is no keyboard.
    /// </summary>
    public void EnsureKeyboardClosed()
    {
        if( mKeyboard != null )
        {
            mWaitForKeyboard = false;
            mKeyboard.active = false;
            mKeyboard = null;
        }
    }

    public bool KeyboardIsOpen()
    {
        if( mKeyboard == null )
        {
            return false;
        }
        if( !mKeyboard.active )
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Reports eventTriggered, which this class only sets, in HandleTextCancelled.
    /// </summary>
    public bool DidEventCloseKeyboard()
    {
        return eventTriggered;
    }

    /// <summary>
    /// Single-line labels show text unchanged; any other maxLineCount uses BreakDownLongWords with
    /// its default word size of 17.
    /// </summary>
    protected override string ProcessTextForDisplay( string zTextToDisplay )
    {
        string result = zTextToDisplay;
        if( label.maxLineCount != 1 )
        {
            result = GuiInputFieldHelper.BreakDownLongWords( zTextToDisplay );
        }

        return result;
    }

    /// <summary>
    /// Only submission is gated by IsInteractionAllowed; change and cancel always fire.
    /// </summary>
    private void HandleTextSubmitted()
    {
        if( !IsInteractionAllowed )
        {
            return;
        }

        string finalText = value;
        fieldSubmittedEvent.Trigger( new GuiInputFieldEventArgs( finalText ) );
    }

    private void HandleTextChanged()
    {
        string finalText = value;
        fieldChangedEvent.Trigger( new GuiInputFieldEventArgs( finalText ) );
    }

    /// <summary>
    /// Cancellation carries an empty string, not the field's current value.
    /// </summary>
    private void HandleTextCancelled()
    {
        eventTriggered = true;
        fieldCancelledEvent.Trigger( new GuiInputFieldEventArgs( string.Empty ) );
    }
}
