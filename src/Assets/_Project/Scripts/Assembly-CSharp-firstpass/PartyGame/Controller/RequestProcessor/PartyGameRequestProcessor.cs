/// <summary>
/// Hands party game flow and player detail requests to two sub-processors it owns, letting each
/// request's handshake choose the matching overload on that sub-processor.
/// </summary>
public class PartyGameRequestProcessor : RequestProcessor
{
    private PartyGameFlowRequestProcessor flowRequestProcessor = new PartyGameFlowRequestProcessor();
    private PartyGamePlayerDetailsRequestProcessor playerDetailsRequestProcessor = new PartyGamePlayerDetailsRequestProcessor();

    public override void SetSystemInterfaceReference(IRequestProcessorControllerProvider zRequestProcessorInterface)
    {
        base.SetSystemInterfaceReference(zRequestProcessorInterface);

        // Passes the interface on so the sub-processors reach the same controllers as this one.
        flowRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
        playerDetailsRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
    }

    public void ProcessRequest(PartyGameFlowRequest zR)
    {
        zR.PerformProcessorHandshake(flowRequestProcessor);
    }

    public void ProcessRequest(PartyGameUpdatePlayerDetailsRequest zR)
    {
        zR.PerformProcessorHandshake(playerDetailsRequestProcessor);
    }
}
