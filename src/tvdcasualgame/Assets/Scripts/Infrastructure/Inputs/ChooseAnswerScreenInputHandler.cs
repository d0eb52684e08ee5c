/// <summary>
/// Maps choose-answer screen events to requests; only a click on a disabled joker button produces
/// one, the joker fail effect.
/// </summary>
public class ChooseAnswerScreenInputHandler : InputHandler
{
	public void HandleEvent(ChooseAnswerScreenTransitionStartEventArgs zE)
	{
	}

	public void HandleEvent(ChooseAnswerScreenDisabledJokerButtonClickedEventArgs zE)
	{
		SystemInterface.ProcessRequest(new ChooseAnswerScreenTriggerJokerFailEffectRequest());
	}
}
