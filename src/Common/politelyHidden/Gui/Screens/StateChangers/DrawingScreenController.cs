/// <summary>
/// Shows or hides the drawing screen's size selector, sets its confirmation area mode and marks its
/// flow state as LEAVING, all on the current screen state.
/// </summary>
public class DrawingScreenController : GuiScreenController
{
	public void EnsureSizeSelectorShowing()
	{
		IWritableDrawingScreenState state = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.GetWritableCurrentScreenState<IWritableDrawingScreenState>();
		Dbg.Assert(state != null);
		state.IsSizeSelectionShowing = true;
	}

	public void EnsureSizeSelectorHidden()
	{
		IWritableDrawingScreenState state = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.GetWritableCurrentScreenState<IWritableDrawingScreenState>();
		Dbg.Assert(state != null);
		state.IsSizeSelectionShowing = false;
	}

	public void SetScreenFlowStateToLeaving()
	{
		// Unlike the other methods, this casts the current screen to the concrete
		// DrawingScreenState and writes State directly rather than through the writable interface.
		DrawingScreenState drawingState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as DrawingScreenState;
		Dbg.Assert(drawingState != null);
		drawingState.State = DrawingScreenState.eScreenFlowState.LEAVING;
	}

	public void SetConfirmationAreaMode(eDrawingScreenConfirmationAreaMode zConfirmationMode)
	{
		IWritableDrawingScreenState state = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.GetWritableCurrentScreenState<IWritableDrawingScreenState>();
		state.ConfirmationAreaMode = zConfirmationMode;
	}
}
