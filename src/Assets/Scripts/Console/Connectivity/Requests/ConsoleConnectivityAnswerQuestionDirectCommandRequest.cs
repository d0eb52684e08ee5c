/*
 * A direct command with no data. It overrides the base's empty handshake so the processor receives
 * it under its own type.
 */
using UnityEngine;

public class ConsoleConnectivityAnswerQuestionDirectCommandRequest : ConsoleConnectivityDirectCommandRequest
{
    public ConsoleConnectivityAnswerQuestionDirectCommandRequest() { }

    public override void PerformProcessorHandshake(ConsoleConnectivityRequestProcessor zProcessor)
    { 
        zProcessor.ProcessRequest(this); 
    }

}
