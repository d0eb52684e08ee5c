/*
 * Records the chosen card ID and toggles the disconnect dialog flag on the current screen's state,
 * read through a property that casts the current screen on every access.
 */
using System;

public class CardEntryScreenController : GuiScreenController
{
	private IWritableCardEntryScreenState screenState
	{
		get { return SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as IWritableCardEntryScreenState; }
	}

	public void SetCardChosen(String zCardId)
	{
		Dbg.Assert(screenState != null);
		screenState.ChosenCardId = zCardId;
	}

	public void ShowDisconnectDialog()
	{
		screenState.ShowDisconnectDialog = true;
	}

	public void HideDisconnectDialog()
	{
		screenState.ShowDisconnectDialog = false;
	}
}
