/// <summary>
/// Drawing screen state: whether size selection is showing, the confirmation area mode and a setter
/// for the completed texture id.
/// </summary>
public interface IWritableDrawingScreenState : IWritableGuiScreenState
{
    bool IsSizeSelectionShowing { get; set; }
    void SetCompletedTextureId(string zTextureId);
    eDrawingScreenConfirmationAreaMode ConfirmationAreaMode { get; set; }
}
