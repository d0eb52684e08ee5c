/// <summary>
/// Abstract base whose one helper fetches an overlay's state by type from the StateManager
/// singleton's GUI state.
/// </summary>
public abstract class GuiOverlayController
{
	protected GuiOverlayController()
	{

	}

	protected GuiOverlayState RetrieveOverlayState(eGuiOverlayType zOverlayType)
	{
		return SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(zOverlayType);
	}
}
