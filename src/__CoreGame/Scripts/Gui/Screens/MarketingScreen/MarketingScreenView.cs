/*
 * Marketing screen view that only reports the MARKETING screen type.
 */
using UnityEngine;

public class MarketingScreenView : GuiTransitioningScreenView<MarketingScreenState>
{
    public override eGuiScreenType ScreenType
    { get { return eGuiScreenType.MARKETING; } }
}
