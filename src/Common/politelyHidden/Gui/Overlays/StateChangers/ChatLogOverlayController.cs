/// <summary>
/// Sets the chat log overlay's view mode, full log or latest only, and its return-to-game warning
/// flag on the overlay's writable state; each setter skips silently when that state is not
/// available as the writable interface.
/// </summary>
public class ChatLogOverlayController : GuiOverlayController
{
	private IWritableChatLogOverlayState RetrieveThisOverlayWritableState()
	{
		return RetrieveOverlayState(eGuiOverlayType.CHAT_LOG_OVERLAY) as IWritableChatLogOverlayState;
	}

	public void ShowFullLog()
	{
		SetViewState(ChatLogOverlayState.eViewState.FULL);
	}

	public void ShowLatestOnly()
	{
		SetViewState(ChatLogOverlayState.eViewState.LATEST_ONLY);
	}

	public void SetReturnToGameWarningVisibility(bool zVisible)
	{
		var state = RetrieveThisOverlayWritableState();
		if (state != null) {
			state.ShowReturnToGameWarning = zVisible;
		}
	}

	private void SetViewState(ChatLogOverlayState.eViewState zViewState)
	{
		var state = RetrieveThisOverlayWritableState();
		if (state != null) {
			state.ViewState = zViewState;
		}
	}
}
