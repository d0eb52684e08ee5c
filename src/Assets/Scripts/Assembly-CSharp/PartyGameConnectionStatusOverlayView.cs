/*
 * Connection status overlay that refreshes its display view, reached through the serialized
 * reference's Value, before the base overlay refresh on every RefreshView.
 */
using UnityEngine;

public class PartyGameConnectionStatusOverlayView : GuiGenericOverlayView<PartyGameConnectionStatusOverlayState>
{
    [SerializeField]
    private PartyGameConnectionStatusConnectionStatusViewTabMo displayView;

    public override eGuiOverlayType OverlayType
    {
        get
        {
            return eGuiOverlayType.PARTY_GAME_CONNECTION_STATUS;
        }
    }

    public override void RefreshView(PartyGameConnectionStatusOverlayState zOverlayState)
    {
        displayView.Value.RefreshView();

        base.RefreshView(zOverlayState);
    }
}
