/*
 * The sealed handshake hands a choose-answer request to the GUI processor as a
 * ChooseAnswerScreenRequest, and the joker-fail-effect class hands itself to the screen processor
 * as its own type.
 */
using UnityEngine;

public abstract class ChooseAnswerScreenRequest : GUIRequest
{
    protected ChooseAnswerScreenRequest() : base() {}

    public sealed override void PerformProcessorHandshake(GUIRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
    public abstract void PerformProcessorHandshake(ChooseAnswerScreenRequestProcessor zProcessor);
}

public class ChooseAnswerScreenTriggerJokerFailEffectRequest : ChooseAnswerScreenRequest
{
    public ChooseAnswerScreenTriggerJokerFailEffectRequest() : base() { }

    public override void PerformProcessorHandshake(ChooseAnswerScreenRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
