using UnityEngine;

/// <summary>
/// Generic button view for generic popup with Yes, no options.
/// </summary>
public class BinaryPopupConfirmButton : GuiGenericButtonView<BinaryPopupConfirmButtonClickedEventArgs>
{
	// internal fields
	private string ugcId;							// ugcID for handling relayed data
	private eBinaryPopupIntent intent;				// intent for handling relayed data

	/// <summary>
	/// Init the button to its standard state.
	/// </summary>
	public void Init(string zUgcId, eBinaryPopupIntent zIntent)
	{
		// Both values go into every click's event args, so Init must run before the button can be
		// clicked.
		this.ugcId = zUgcId;
		this.intent = zIntent;
	}

	/// <summary>
	/// Construct an event args for a generic popup overlay button.
	/// </summary>
	protected override BinaryPopupConfirmButtonClickedEventArgs BuildEventArgs()
	{
		return new BinaryPopupConfirmButtonClickedEventArgs(this.ugcId, this.intent);
	}
}
