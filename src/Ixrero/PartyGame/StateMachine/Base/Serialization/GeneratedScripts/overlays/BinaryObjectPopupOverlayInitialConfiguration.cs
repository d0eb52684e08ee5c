/*
 * Setup data for a popup about a user-made challenge. It holds the challenge type and challenge
 * id, and both are serialized.
 */
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class BinaryObjectPopupOverlayInitialConfiguration : GuiOverlayInitialConfiguration
{
    /// <summary>
    /// Builds a new instance with the same type and id. A null zConfig throws when its properties
    /// are read.
    /// </summary>
    public static BinaryObjectPopupOverlayInitialConfiguration Clone(BinaryObjectPopupOverlayInitialConfiguration zConfig)
    {
        return new BinaryObjectPopupOverlayInitialConfiguration(zConfig.Type, zConfig.ChallengeId);
    }

    /// <summary>
    /// Shared presets with a null challenge id, one for each challenge type. The instances expose
    /// only getters, so sharing them between popups cannot change them.
    /// </summary>
    public static BinaryObjectPopupOverlayInitialConfiguration DiscardDrawingWipConfig = new BinaryObjectPopupOverlayInitialConfiguration(eUgcChallengeType.DRAWING, null);
    public static BinaryObjectPopupOverlayInitialConfiguration DiscardWritingWipConfig = new BinaryObjectPopupOverlayInitialConfiguration(eUgcChallengeType.WRITING, null);

    [JsonProperty]
    private eUgcChallengeType type;
    [JsonProperty]
    private string challengeId;

    public BinaryObjectPopupOverlayInitialConfiguration(eUgcChallengeType zType, string zChallengeId)
    {
        type = zType;
        challengeId = zChallengeId;
    }

    public eUgcChallengeType Type
    {
        get
        {
            return type;
        }
    }

    public string ChallengeId
    {
        get
        {
            return challengeId;
        }
    }
}
