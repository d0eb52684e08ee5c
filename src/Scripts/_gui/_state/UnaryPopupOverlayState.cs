/*
 * State for a one-button popup. It holds the message and button label string ids and the intent
 * copied from its configuration, and all three stay read-only after construction.
 */
using Newtonsoft.Json;


[JsonObject(MemberSerialization.OptIn)]
public class UnaryPopupOverlayState : TransitioningGuiOverlayState
{
	[JsonProperty]
	private string messageStringId;

	[JsonProperty]
	private string buttonLabelStringId;

	[JsonProperty]
	private eUnaryPopupIntent intent;
	

	/// <summary>
	/// A null zConfig throws NullReferenceException. The factory passes null when the given
	/// configuration is missing or of another class.
	/// </summary>
	public UnaryPopupOverlayState(UnaryPopupOverlayInitialConfiguration zConfig) : base(eGuiOverlayType.UNARY_POPUP)
	{
		messageStringId = zConfig.MessageStringId;
		buttonLabelStringId = zConfig.ButtonLabelStringId;
		intent = zConfig.Intent;
	}

	/// <summary>
	/// Leaves both ids null for the deserializer to fill in.
	/// </summary>
	[System.Obsolete("For serlialization only")]
	public UnaryPopupOverlayState() : base(eGuiOverlayType.UNARY_POPUP)
	{
 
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
}
