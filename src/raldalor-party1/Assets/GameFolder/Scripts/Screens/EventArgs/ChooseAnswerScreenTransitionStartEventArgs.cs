/// <summary>
/// Animation event marking a card transition's start, typed as either the chosen answer or the
/// non-chosen answers, and dispatched to the choose-answer handler.
/// </summary>
public class ChooseAnswerScreenTransitionStartEventArgs : ChooseAnswerScreenAnimationEventArgs
{
	public enum eType
	{
		CHOSEN_ANSWER = 0,
		NON_CHOSEN_ANSWERS = 1
	}

	public eType Type { get; private set; }

	public ChooseAnswerScreenTransitionStartEventArgs(eType zType)
	{
		Type = zType;
	}

	public sealed override void PerformInputHandlerHandshake(ChooseAnswerScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
