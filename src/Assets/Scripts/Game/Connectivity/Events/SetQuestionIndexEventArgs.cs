/// <summary>
/// Carries a question index that is fixed at construction. The handshake sends the event to the
/// input handler's HandleEvent overload for this type.
/// </summary>
public class SetQuestionIndexEventArgs : ConsoleConnectivityEventArgs
{
	public SetQuestionIndexEventArgs(int zQuestionIndex)
	{
		QuestionIndex = zQuestionIndex;
	}

	public int QuestionIndex
	{
		get;
		private set;
	}

	public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
