using UnityEngine;

/// <summary>
/// Generic button view for generic popup with Yes, no options.
/// </summary>
public class BinaryPopupCancelButton : GuiGenericButtonView<BinaryPopupCancelButtonClickedEventArgs>
{
	// Android specific button for tablet/mobile.
	[SerializeField]
	public AndroidBackButtonView androidBackButton;

	// internal fields
	public eBinaryPopupIntent intent;				// intent for handling relayed data

	/// <summary>
	/// Init the button to its standard state.
	/// </summary>
	public void Init(eBinaryPopupIntent zIntent)
	{
		// Stores the intent reported by every later click, since BuildEventArgs reads this field.
		this.intent = zIntent;
	}

	/// <summary>
	/// Construct an event args for a generic popup overlay button.
	/// </summary>
	protected override BinaryPopupCancelButtonClickedEventArgs BuildEventArgs()
	{
		return new BinaryPopupCancelButtonClickedEventArgs(this.intent);
	}
}
