/*
 * Configures the quick draw holding screen by adding a flag for the "to go" counter to
 * HoldingScreenInitialConfiguration. It offers two presets without small-camera support, plus a
 * Clone extension.
 */
using Newtonsoft.Json;

[JsonObject( MemberSerialization.OptIn )]
public class QuickDrawHoldingScreenInitialConfiguration : HoldingScreenInitialConfiguration
{
    [JsonProperty]
    private bool showToGo;


    public QuickDrawHoldingScreenInitialConfiguration() { }


    public QuickDrawHoldingScreenInitialConfiguration( eGuiScreenOverlaySupportType zSmallCameraSupport, bool zShowtoGo )
        : base( zSmallCameraSupport )
    {
        showToGo = zShowtoGo;
    }


    /// <summary>
    /// Show the message along with a "to go" counter.
    /// </summary>
    public bool ShowToGo
    {
        get
        {
            return showToGo;
        }

        // This setter is public, so any caller can change the flag on a shared preset. Clone gives
        // an independent copy that can be adjusted instead.
        set
        {
            showToGo = value;
        }
    }


    public static QuickDrawHoldingScreenInitialConfiguration WithoutToGoText = new QuickDrawHoldingScreenInitialConfiguration( eGuiScreenOverlaySupportType.NOT_SUPPORTED, false );

    public static QuickDrawHoldingScreenInitialConfiguration WithToGoText = new QuickDrawHoldingScreenInitialConfiguration( eGuiScreenOverlaySupportType.NOT_SUPPORTED, true );
}


public static class QuickDrawHoldingScreenInitialConfiguraitonExtensions
{
    /// <summary>
    /// Copies SmallCameraSupport, ShowToGo and CustomText into a new instance. Changes to the clone
    /// leave the original, including the static presets, as it was.
    /// </summary>
    public static QuickDrawHoldingScreenInitialConfiguration Clone( this QuickDrawHoldingScreenInitialConfiguration zOriginal )
    {
        QuickDrawHoldingScreenInitialConfiguration clone = new QuickDrawHoldingScreenInitialConfiguration( zOriginal.SmallCameraSupport, zOriginal.ShowToGo );

        clone.CustomText = zOriginal.CustomText;

        return clone;
    }
}
