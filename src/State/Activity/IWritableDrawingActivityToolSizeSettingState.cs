/// <summary>
/// Holds one drawing tool size setting that can be read and written.
/// </summary>
public interface IWritableDrawingActivityToolSizeSettingState
{
    eDrawingToolSize ToolSize { get; set; }
}
