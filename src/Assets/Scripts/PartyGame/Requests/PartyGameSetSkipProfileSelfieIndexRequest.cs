/// <summary>
/// A party game flow request carrying a selfie index. A sealed handshake hands it to the flow
/// processor's overload for this type.
/// </summary>
public class PartyGameSetSkipProfileSelfieIndexRequest : PartyGameFlowRequest
{
	public PartyGameSetSkipProfileSelfieIndexRequest(int zSelfieIndex)
	{
		SelfieIndex = zSelfieIndex;
	}
	
	public int SelfieIndex { get; private set; }
	
	public sealed override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
	{
		zProcessor.ProcessRequest(this);
	}
}
