/// <summary>
/// Input handler for the profile entry crumbs overlay. It defines no event handlers, only a private
/// lookup of that overlay's state.
/// </summary>
public class ProfileEntryCrumbsOverlayInputHandler : InputHandler
{
	public ProfileEntryCrumbsOverlayInputHandler()
	{
	}

	private ProfileEntryCrumbsOverlayState RetrieveState()
	{
		ProfileEntryCrumbsOverlayState overlayState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(eGuiOverlayType.PROFILE_ENTRY_CRUMBS) as ProfileEntryCrumbsOverlayState;
		return overlayState;
	}
}
