/// <summary>
/// Payload-free choose-answer input event for a click on the disabled joker button.
/// </summary>
public class ChooseAnswerScreenDisabledJokerButtonClickedEventArgs : ChooseAnswerScreenUserInputEventArgs
{
	public sealed override void PerformInputHandlerHandshake(ChooseAnswerScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
