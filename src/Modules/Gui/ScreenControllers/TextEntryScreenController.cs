/// <summary>
/// Lets the text-entry screen switch mode by writing CurrentMode on the current screen's writable
/// state.
/// </summary>
public class TextEntryScreenController : GuiScreenController
{
	public void SetTextEntryScreenMode(eTextEntryScreenMode zMode)
	{
		IWritableTextEntryScreenState writableCurrentScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.GetWritableCurrentScreenState<IWritableTextEntryScreenState>();
		writableCurrentScreenState.CurrentMode = zMode;
	}
}
