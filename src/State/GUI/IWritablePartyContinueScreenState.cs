/// <summary>
/// Party continue screen state: the screen mode, and three float values that drive the start and
/// continue button display.
/// </summary>
public interface IWritablePartyContinueScreenState : IWritableGuiScreenState
{
    ePartyContinueScreenMode ScreenMode { get; set; }
    float StartButtonTransitionTime { get; set; }
    float FillProportion { get; set; }
    float ContinueButtonLastArrivedTime { get; set; }

}
