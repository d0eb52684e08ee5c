/// <summary>
/// Button that asks the setup view to add a question when clicked.
/// </summary>
public class DebugServerSetupAddQuestionButton : DebugServerSetupButton
{
	protected override void Awake()
	{
		base.Awake();
		ButtonClickedEvent.RegisterListener(HandleAddQuestionClicked);
	}

	private void HandleAddQuestionClicked()
	{
		setupView.AddQuestion();
	}
}
