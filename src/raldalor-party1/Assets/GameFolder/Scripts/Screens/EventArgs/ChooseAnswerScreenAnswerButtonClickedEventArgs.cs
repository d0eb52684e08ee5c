/// <summary>
/// Input event carrying the chosen answer number as a string, raised by an answer card's button and
/// dispatched to the party-game handler.
/// </summary>
public class ChooseAnswerScreenAnswerButtonClickedEventArgs : PartyGameInputEventArgs
{
	public string Answer { get; private set; }

	public ChooseAnswerScreenAnswerButtonClickedEventArgs(string zAnswer)
	{
		Answer = zAnswer;
	}

	public sealed override void PerformInputHandlerHandshake(PartyGameInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
