/// <summary>
/// Holds one drawing colour setting that can be read and written.
/// </summary>
public interface IWritableDrawingActivityToolColourSettingState
{
    eDrawingColour Colour { get; set; }
}
