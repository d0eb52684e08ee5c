/// <summary>
/// Edits the tutorial overlay's instruction index, visual mode, tutorial type and auto-opened flag;
/// each method fetches the writable state again from the StateManager singleton.
/// </summary>
public class TutorialOverlayController : GuiOverlayController
{
	public void IncreaseInstructionIndex()
	{
		IWritableTutorialOverlayState writable = ObtainWritableState();
		// Reads the current index and adds one to it, with no upper bound applied here; for
		// example, 3 becomes 4.
		writable.InstructionIndex = writable.InstructionIndex + 1;
	}
	public void ChangeVisualMode(eTutorialVisualMode zMode)
	{
		IWritableTutorialOverlayState writable = ObtainWritableState();
		writable.TutorialMode = zMode;
	}
	public void ResetInstructionIndex()
	{
		IWritableTutorialOverlayState writable = ObtainWritableState();
		writable.InstructionIndex = 0;
	}
	public void ChangeTutorialType(eTutorialType zType)
	{
		IWritableTutorialOverlayState writable = ObtainWritableState();
		writable.TutorialType = zType;
	}
	public void ChangeAutoOpenedValue(bool zAutoOpen)
	{
		IWritableTutorialOverlayState writable = ObtainWritableState();
		writable.AutoOpened = zAutoOpen;
	}
	private IWritableTutorialOverlayState ObtainWritableState()
	{
		return SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(eGuiOverlayType.TUTORIAL) as IWritableTutorialOverlayState;
	}

}
