/*
 * Overlay of type DEBUG_BLOCKER that blocks interaction below it exactly while its GameObject is
 * active in the hierarchy.
 */
using UnityEngine;

public class DebugBlockerOverlayView : GuiTransitioningOverlayView<DebugBlockerOverlayState>
{
    #region Properties

    public override eGuiOverlayType OverlayType
    { 
        get { return eGuiOverlayType.DEBUG_BLOCKER; } 
    }
    public override bool IsBlockingInteractionBelow
    { 
        get 
        {
            return gameObject.activeInHierarchy;
        } 
    }


    #endregion

}
