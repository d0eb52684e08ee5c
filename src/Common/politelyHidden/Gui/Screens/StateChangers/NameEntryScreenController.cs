/*
 * Stores the entered name and shows or hides the disconnect dialog on the current name entry
 * screen state; both the property and ChangeName obtain that state by casting the current screen
 * each time.
 */
using System;

public class NameEntryScreenController : GuiScreenController
{
	private IWritableNameEntryScreenState screenState
	{
		get { return SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as IWritableNameEntryScreenState; }
	}

	public void ShowDisconnectDialog()
	{
		screenState.ShowDisconnectDialog = true;
	}

	public void HideDisconnectDialog()
	{
		screenState.ShowDisconnectDialog = false;
	}

    public void ChangeName(String zName)
    {
        IWritableNameEntryScreenState screenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as IWritableNameEntryScreenState;
        screenState.Name = zName;
    }
}
