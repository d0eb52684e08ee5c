/*
 * Extends the UI input with listenable events for submit, change, select and deselect. Awake hooks
 * the base submit and change callbacks to handlers that read the current text and raise the
 * matching event. Selection events come from the OnSelect override. Disabling the field drops
 * focus and shuts any keyboard held in the shared static slot before base cleanup.
 */
using UnityEngine;

public class DebugUIInputField : UIInput
{
	private WrappedEvent<GuiInputFieldEventArgs> fieldSubmittedEvent = new WrappedEvent<GuiInputFieldEventArgs>();
	private WrappedEvent<GuiInputFieldEventArgs> fieldChangedEvent = new WrappedEvent<GuiInputFieldEventArgs>();
	private WrappedEvent<GuiInputFieldEventArgs> fieldSelectedEvent = new WrappedEvent<GuiInputFieldEventArgs>();
	private WrappedEvent fieldDeselectedEvent = new WrappedEvent();
	
	/// <summary>
	/// Exposes only the listening side; triggering stays inside this class.
	/// </summary>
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
	
	public IListenableEvent FieldDeselectedEvent
	{
		get
		{
			return fieldDeselectedEvent;
		}
	}
	
	
	protected virtual void Awake()
	{
		onSubmit.Add(new EventDelegate(HandleTextSubmitted));
		onChange.Add(new EventDelegate(HandleTextChanged));
	}

	protected override void OnSelect (bool isSelected)
	{
		if(isSelected)
		{
			fieldSelectedEvent.Trigger( new GuiInputFieldEventArgs( value ) ); // Must be before base presses, so text value can be read at time of selection
		}
		else
		{
			fieldDeselectedEvent.Trigger(); // Must be before base press, so that text value can be read at time of deselection
		}
		
		base.OnSelect (isSelected);
	}
	
	protected override void OnDisable ()
	{
		RemoveFocus();
		EnsureKeyboardClosed();
		
		base.OnDisable ();
	}
	
	
	/// <summary>
	/// Hides the keyboard and clears the static reference, so KeyboardIsOpen then reports false.
	/// With no keyboard it does nothing.
	/// </summary>
	public void EnsureKeyboardClosed()
	{
		if(UIInput.mKeyboard != null)
		{
			UIInput.mWaitForKeyboard = false;
			UIInput.mKeyboard.active = false;
			UIInput.mKeyboard = null;
		}
	}
	
	/// <summary>
	/// Open means a keyboard exists and is active.
	/// </summary>
	public bool KeyboardIsOpen()
	{
		if(UIInput.mKeyboard == null)
		{
			return false;
		}
		if(UIInput.mKeyboard.active == false)
		{
			return false;
		}
		
		return true;
	}
	
	
	/// <summary>
	/// Reads value when the base callback fires, so listeners get the text as submitted.
	/// </summary>
	private void HandleTextSubmitted()
	{
		string currentValue = value;
		fieldSubmittedEvent.Trigger(new GuiInputFieldEventArgs(currentValue));
	}
	
	private void HandleTextChanged()
	{
		string currentValue = value;
		fieldChangedEvent.Trigger(new GuiInputFieldEventArgs(currentValue));
	}
}
