/*
 * Card entry screen state holding the chosen card id and whether the disconnect dialog is shown.
 * Both are serialized, and they change only through IWritableCardEntryScreenState.
 */
using Newtonsoft.Json;


[JsonObject(MemberSerialization.OptIn)]
public class CardEntryScreenState : TransitioningGuiScreenState, IWritableCardEntryScreenState
{

	[JsonProperty]
	private string chosenCardId;

	[JsonProperty]
	private bool showDisconnectDialog;

	/// <summary>
	/// Leaves chosenCardId null until deserialization fills it.
	/// </summary>
	[System.Obsolete("For serlialization only")]
	public CardEntryScreenState() : base(eGuiScreenType.CARD_ENTRY)
	{
		showDisconnectDialog = false;
	}

	/// <summary>
	/// Every constructor starts with the disconnect dialog hidden. The card id is stored as given,
	/// null included.
	/// </summary>
	public CardEntryScreenState(string zInitialChosenCard) : base(eGuiScreenType.CARD_ENTRY)
	{
		showDisconnectDialog = false;
		chosenCardId = zInitialChosenCard;
	}

	/// <summary>
	/// Sets the same two fields as the constructor above; zInitialConfig is not read.
	/// </summary>
	public CardEntryScreenState(CardEntryScreenInitialConfiguration zInitialConfig, string zInitialChosenCard) : base(eGuiScreenType.CARD_ENTRY)
	{
		showDisconnectDialog = false;
		chosenCardId = zInitialChosenCard;
	}

	public string ChosenCardId
	{
		get
		{
			return chosenCardId;
		}
	}

	public bool ShowDisconnectDialog
	{
		get
		{
			return showDisconnectDialog;
		}
	}


	/// <summary>
	/// Explicit implementations, so writes need an IWritableCardEntryScreenState reference, while
	/// the public properties stay read-only.
	/// </summary>
	string IWritableCardEntryScreenState.ChosenCardId
	{
		get
		{
			return chosenCardId;
		}

		set
		{
			chosenCardId = value;
		}
	}

	bool IWritableCardEntryScreenState.ShowDisconnectDialog
	{
		get
		{
			return showDisconnectDialog;
		}

		set
		{
			showDisconnectDialog = value;
		}
	}
}
