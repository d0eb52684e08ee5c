/// <summary>
/// Reports a photo as taken only when the current quick-draw screen state has a non-empty polaroid
/// texture id.
/// </summary>
public class QuickDrawPhotoScreenMainFeedAreaView : AbstractPhotoScreenFlickableMainFeedView
{
	protected override bool CheckIfPhotoHasBeenTaken()
	{
		QuickDrawPhotoScreenState state = StateManager.Instance.AppState.GuiState.CurrentScreen as QuickDrawPhotoScreenState;
        return state != null && string.IsNullOrEmpty(state.PolaroidTextureId) == false;
	}
}
