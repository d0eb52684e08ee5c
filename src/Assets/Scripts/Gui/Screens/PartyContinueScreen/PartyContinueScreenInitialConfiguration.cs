/*
 * Carries the starting ePartyContinueScreenMode for the party continue screen. It offers two
 * shared presets and a Clone extension that copies the mode into a new instance.
 */
using Newtonsoft.Json;

[JsonObject( MemberSerialization.OptIn )]
public class PartyContinueScreenInitialConfiguration : GuiScreenInitialConfiguration
{
    [JsonProperty]
    private ePartyContinueScreenMode screenMode;

    /// <summary>
    /// This constructor leaves screenMode at the enum's zero value.
    /// </summary>
    public PartyContinueScreenInitialConfiguration() { }


    public PartyContinueScreenInitialConfiguration( ePartyContinueScreenMode zScreenMode )
    {
        screenMode = zScreenMode;
    }


    /// <summary>
    /// Which screen mode to set the fill bar to when the screen first pushes.
    /// </summary>
    public ePartyContinueScreenMode ScreenMode
    {
        get { return screenMode; }
    }


    /// <summary>
    /// These are shared preset instances. ScreenMode has no setter, so the mode a preset carries
    /// stays as it was constructed.
    /// </summary>
    public static PartyContinueScreenInitialConfiguration ContinueGame = new PartyContinueScreenInitialConfiguration( ePartyContinueScreenMode.SHOWING_CONTINUE_BUTTON );

    public static PartyContinueScreenInitialConfiguration StartGame = new PartyContinueScreenInitialConfiguration( ePartyContinueScreenMode.SHOWING_START_BUTTON );

}


public static class PartyContinueScreenInitialConfigrationExtensions
{
    /// <summary>
    /// Builds a new configuration from the original's ScreenMode only. A null original throws
    /// NullReferenceException when ScreenMode is read.
    /// </summary>
    public static PartyContinueScreenInitialConfiguration Clone( this PartyContinueScreenInitialConfiguration zOriginal )
    {
        PartyContinueScreenInitialConfiguration clone = new PartyContinueScreenInitialConfiguration( zOriginal.ScreenMode );
        return clone;
    }
}
