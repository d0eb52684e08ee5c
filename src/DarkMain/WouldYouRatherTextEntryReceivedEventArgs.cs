/// <summary>
/// Event args that carry one text answer and its id. The handshake passes the args themselves, so
/// the handler's HandleEvent overload for this exact type processes them.
/// </summary>
public class WouldYouRatherTextEntryReceivedEventArgs : ConsoleConnectivityEventArgs
{
	public WouldYouRatherTextEntryReceivedEventArgs(string zAnswerText, int zAnswerId)
	{
		this.AnswerText = zAnswerText;
		this.AnswerId = zAnswerId;
	}

	public string AnswerText { get; private set; }

	public int AnswerId { get; private set; }

	public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
	{
		zEventProcessor.HandleEvent(this);
	}
}
