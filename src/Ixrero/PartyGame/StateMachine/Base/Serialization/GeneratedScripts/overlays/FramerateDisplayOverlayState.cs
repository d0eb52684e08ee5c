/*
 * Framerate display overlay state holding the text to show, which is serialized. The public getter
 * reads it, and the explicit writable-interface property lets the owner update it each time the
 * rate changes.
 */
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class FramerateDisplayOverlayState : GuiOverlayState, IWritableFramerateDisplayOverlayState
{
    [JsonProperty]
    private string framerateToShow;
        
    public FramerateDisplayOverlayState(string zFramerateToShow)
        : base (eGuiOverlayType.FRAMERATE_DISPLAY)
    {
        framerateToShow = zFramerateToShow;
    }

    /// <summary>
    /// Used by the serializer. framerateToShow stays null until JSON fills it.
    /// </summary>
    [System.Obsolete("For serlialization only")]
    public FramerateDisplayOverlayState()
        : base (eGuiOverlayType.FRAMERATE_DISPLAY)
    { }

    public string FramerateToShow
    {
        get
        {
            return framerateToShow;
        }
    }

    #region IWritableFramerateDisplayOverlayState members

    string IWritableFramerateDisplayOverlayState.FramerateToShow
    {
        get
        {
            return framerateToShow;
        }

        set
        {
            framerateToShow = value;
        }
    }

    #endregion
}
