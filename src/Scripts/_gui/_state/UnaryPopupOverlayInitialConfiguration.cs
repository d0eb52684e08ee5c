/*
 * Holds the string ids for a single-button popup's message and button label, plus its intent.
 * UnaryPopupOverlayState copies all three.
 */
using Newtonsoft.Json;


[JsonObject(MemberSerialization.OptIn)]
public class UnaryPopupOverlayInitialConfiguration : GuiOverlayInitialConfiguration
{
	[JsonProperty]
	private string messageStringId;

	[JsonProperty]
	private string buttonLabelStringId;

	[JsonProperty]
	private eUnaryPopupIntent intent;

	public UnaryPopupOverlayInitialConfiguration(
		string zMessageStringId,
		string zButtonLabelStringId,
		eUnaryPopupIntent zIntent)
	{
		messageStringId = zMessageStringId;buttonLabelStringId = zButtonLabelStringId;
		intent = zIntent;
	}

	public string MessageStringId
	{
		get
		{
			return messageStringId;
		}
	}

	public string ButtonLabelStringId
	{
		get
		{
			return buttonLabelStringId;
		}
	}

	public eUnaryPopupIntent Intent
	{
		get
		{
			return intent;
		}
	}

	/// <summary>
	/// Equivalent to the constructor with the same arguments. No defaults are filled in, and null
	/// ids pass straight through.
	/// </summary>
	public static UnaryPopupOverlayInitialConfiguration BuildDismissPopupConfig(
		string zMessageStringId,
		string zButtonLabelStringId,
		eUnaryPopupIntent zIntent)
	{
		return new UnaryPopupOverlayInitialConfiguration(zMessageStringId, zButtonLabelStringId, zIntent);
	}
}
