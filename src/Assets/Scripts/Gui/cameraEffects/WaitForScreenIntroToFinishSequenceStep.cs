/// <summary>
/// Sequence step to wait for the current (transitioning) screen to finish its intro.
/// </summary>
public class WaitForScreenIntroToFinishSequenceStep : WaitForConditionSequenceStep
{
	/// <summary>
	/// Return whether the current screen is midtransition.
	/// </summary>
	public override bool HasFinished
	{
		get
		{
            // Expects a TransitioningGuiScreenState. The as-cast gives null for any other screen
            // type.
            TransitioningGuiScreenState screen = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as TransitioningGuiScreenState;
            return !screen.IsMidTransition;
		}
	}

	/// <summary>
	/// Build a nice description to display in the editor.
	/// </summary>
	public override string GenerateInspectorDisplayMessage()
	{
		return "Wait for screen intro to finish.";
	}
}
