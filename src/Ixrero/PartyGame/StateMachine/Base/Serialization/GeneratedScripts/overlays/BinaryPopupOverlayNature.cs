/*
 * Extra data attached to two-choice popups. The base class holds a type tag that starts as NONE.
 * The UGC subclass adds an id and sets the tag to UGC, so readers pick the downcast from Type.
 */
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class BinaryPopupOverlayNature 
{
    [JsonProperty]
    private eBinaryPopupOverlayType type;

    public BinaryPopupOverlayNature()
    {
        Type = eBinaryPopupOverlayType.NONE;
    }

    public eBinaryPopupOverlayType Type
    {
        get
        {
            return type;
        }
        set
        {
            type = value;
        }
    }
}

[JsonObject(MemberSerialization.OptIn)]
public class BinaryUgcPopupOverlayNature : BinaryPopupOverlayNature
{
    [JsonProperty]
    private string ugcId;

    /// <summary>
    /// The base constructor has already set the tag to NONE, so it is overwritten here after the id
    /// is stored.
    /// </summary>
    public BinaryUgcPopupOverlayNature(string zUgcId)
    {
        UgcId = zUgcId;

        Type = eBinaryPopupOverlayType.UGC;
    }

    public string UgcId
    {
        get
        {
            return ugcId;
        }
        private set
        {
            ugcId = value;
        }
    }
}
