/*
 * Holds a general holding screen's message and whether that message is a string id rather than
 * literal text. Only Message can change, through IWritableGeneralHoldingScreenState; the flag is
 * fixed at construction.
 */
using System;
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class GeneralHoldingScreenState : TransitioningGuiScreenState, IWritableGeneralHoldingScreenState, IWritableGuiScreenState
{
	/// <summary>
	/// The factory passes null and false here when it has no holding configuration.
	/// </summary>
	public GeneralHoldingScreenState(string zMessage, bool zMessageIsStringId) : base(eGuiScreenType.GENERAL_HOLDING)
	{
		this.message = zMessage;
		this.messageIsStringId = zMessageIsStringId;
	}

	[Obsolete("Serialization only")]
	public GeneralHoldingScreenState() : base(eGuiScreenType.GENERAL_HOLDING)
	{
	}

	[JsonProperty]
	private string message;

	[JsonProperty]
	private bool messageIsStringId;

	public string Message
	{
		get
		{
			return this.message;
		}
	}

	public bool MessageIsStringId
	{
		get
		{
			return this.messageIsStringId;
		}
	}

	string IWritableGeneralHoldingScreenState.Message
	{
		get
		{
			return this.message;
		}
		set
		{
			this.message = value;
		}
	}
}
