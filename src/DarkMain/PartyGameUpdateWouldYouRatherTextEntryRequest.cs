/// <summary>
/// A player-details request that carries one text answer and its id. The handshake passes the
/// request itself, so the processor's ProcessRequest overload for this exact type handles it.
/// </summary>
public class PartyGameUpdateWouldYouRatherTextEntryRequest : PartyGameUpdatePlayerDetailsRequest
{
	public PartyGameUpdateWouldYouRatherTextEntryRequest(string zAnswerText, int zAnswerId)
	{
		this.AnswerText = zAnswerText;
		this.AnswerId = zAnswerId;
	}

	public string AnswerText { get; private set; }

	public int AnswerId { get; private set; }

	public override void PerformProcessorHandshake(PartyGamePlayerDetailsRequestProcessor zProcessor)
	{
		zProcessor.ProcessRequest(this);
	}
}
