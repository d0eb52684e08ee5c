/*
 * Abstract base for saved overlay state. It stores the overlay type fixed at construction and
 * exposes it read-only, and that type is its only serialized field.
 */
using System;
using Newtonsoft.Json;

[Serializable]
[JsonObject(MemberSerialization.OptIn)]
public abstract class GuiOverlayState : SaveableState, IWritableGuiOverlayState
{
    [JsonProperty]
    private eGuiOverlayType overlayType;

    protected GuiOverlayState(eGuiOverlayType zOverlayType)
    {
        overlayType = zOverlayType;
    }

    public eGuiOverlayType OverlayType
    {
        get
        {
            return overlayType;
        }
    }
}
