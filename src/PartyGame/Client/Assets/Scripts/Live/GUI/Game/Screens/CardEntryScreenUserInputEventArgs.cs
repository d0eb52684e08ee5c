/// <summary>
/// Profile flow event args for the card entry screen: a card button click carrying its CardId, and
/// a confirm event with no data. Each passes itself to HandleEvent with its own type, so the
/// handler overload for that class is chosen.
/// </summary>
public class CardEntryScreenCardButtonClickedEventArgs : PartyGameProfileFlowEventArgs
{ 
	public string CardId { get; private set; }

	public CardEntryScreenCardButtonClickedEventArgs(string zCardId)
	{
		this.CardId = zCardId;
	}

	public override void PerformInputHandlerHandshake(PartyGameProfileFlowInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}

public class CardEntryScreenConfirmCardEventArgs : PartyGameProfileFlowEventArgs
{
    public override void PerformInputHandlerHandshake(PartyGameProfileFlowInputHandler zHandler)
    {
		zHandler.HandleEvent(this);
    }
}
