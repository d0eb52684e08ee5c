public abstract class GuiOverlayController
{
	protected GuiOverlayController()
	{

	}

	protected GuiOverlayState RetrieveOverlayState(eGuiOverlayType zOverlayType)
	{
		var outState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(zOverlayType);
		return outState;
	}
}
