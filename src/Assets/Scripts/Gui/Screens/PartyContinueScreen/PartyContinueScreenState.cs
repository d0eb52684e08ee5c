/*
 * Serialized state of the party continue screen: the current mode, plus timing and fill values for
 * the start and continue buttons. The public properties are read-only, and the four stored values
 * change only through the explicit IWritablePartyContinueScreenState members. Because of the
 * opt-in setting, only fields marked [JsonProperty] take part in JSON.
 */
using Newtonsoft.Json;


[JsonObject( MemberSerialization.OptIn )]
public class PartyContinueScreenState : TransitioningGuiScreenState, IWritablePartyContinueScreenState
{
    [JsonProperty]
    private ePartyContinueScreenMode screenMode;

    [JsonProperty]
    private float startButtonTransitionTime;

    [JsonProperty]
    private float startButtonFillProportion;

    [JsonProperty]
    private float continueButtonLastArrivedTime;

    /// <summary>
    /// This field has no [JsonProperty], so under opt-in serialization it is never written to or
    /// read from JSON. Instances get it only from this initializer.
    /// </summary>
    public float CONTINUE_BUTTON_LAST_ARRIVED_SOUND_DELAY = 2f;

    /// <summary>
    /// The three float fields start at 0 until they are set through the writable interface.
    /// </summary>
    public PartyContinueScreenState( ePartyContinueScreenMode zScreenMode ) : base ( eGuiScreenType.PARTY_CONTINUE )
    {
        screenMode = zScreenMode;
    }

    /// <summary>
    /// The current screen mode the screen is in.
    /// </summary>
    public ePartyContinueScreenMode ScreenMode
    {
        get
        {
            return screenMode;
        }
    }

    /// <summary>
    /// How long we have been transitioning the start button.
    /// </summary>
    public float StartButtonTransitionTime 
    {
        get
        {
            return startButtonTransitionTime;
        }
    }

    /// <summary>
    /// How far we have filled the continue/start buttons.
    /// </summary>
    public float StartButtonFillProportion
    {
        get
        {
            return startButtonFillProportion;
        }
    }

    /// <summary>
    /// Last Time we filled the continue button.
    /// </summary>
    public float ContinueButtonLastArrivedTime
    {
        get
        {
            return continueButtonLastArrivedTime;
        }
    }

    ePartyContinueScreenMode IWritablePartyContinueScreenState.ScreenMode
    {
        get { return screenMode; }
        set { screenMode = value; }
    }

    float IWritablePartyContinueScreenState.StartButtonTransitionTime
    {
        get { return startButtonTransitionTime; }
        set { startButtonTransitionTime = value; }
    }

    /// <summary>
    /// The interface calls this FillProportion while the public getter is named
    /// StartButtonFillProportion. Both read and write the same startButtonFillProportion field.
    /// </summary>
    float IWritablePartyContinueScreenState.FillProportion
    {
        get { return startButtonFillProportion; }
        set { startButtonFillProportion = value; }
    }

    float IWritablePartyContinueScreenState.ContinueButtonLastArrivedTime
    {
        get { return continueButtonLastArrivedTime; }
        set { continueButtonLastArrivedTime = value; }
    }
}
