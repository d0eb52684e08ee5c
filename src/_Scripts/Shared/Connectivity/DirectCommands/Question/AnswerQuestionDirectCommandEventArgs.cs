using System.Collections.Generic;

/// <summary>
/// Direct command for answering a question. It carries the round type, question bar text, whether
/// jokers are enabled and a list of image GUIDs, and dispatches to the input handler's overload for
/// this type.
/// </summary>
public class AnswerQuestionDirectCommandEventArgs : DirectCommandEventArgs
{
    public AnswerQuestionDirectCommandEventArgs(RoundTypeEnumUtil.eRoundType zRoundType, string zQuestionBarText, bool zJokersEnabled, List<string> zImageGUIDs)
    {
        this.roundType = zRoundType;
        this.questionBarText = zQuestionBarText;
        this.jokersEnabled = zJokersEnabled;
        // The list reference is kept rather than copied, so later changes by the caller show
        // through ImageGUIDs.
        ImageGUIDs  = zImageGUIDs;
    }

    public RoundTypeEnumUtil.eRoundType roundType { get; private set; }
    public string questionBarText { get; private set; }
    public bool jokersEnabled { get; private set; }
    public List<string> ImageGUIDs { get; private set; }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
    {
        zEventProcessor.HandleEvent(this);
    }
}
