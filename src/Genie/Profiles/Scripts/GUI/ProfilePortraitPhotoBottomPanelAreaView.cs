/*
 * Bottom panel of the portrait photo screen: it adds an effects toggle button on top of the shared
 * panel transitions, shown as on while the camera effects overlay is open.
 */
using UnityEngine;

public class ProfilePortraitPhotoBottomPanelAreaView : ProfilePortraitPhotoPanelView
{
    [SerializeField] private ButtonInteractionToggleView effectsButton;
    
    public override void BeforeFirstRefresh(ProfilePortraitPhotoScreenState.eMode zMode)
    {
        base.BeforeFirstRefresh(zMode);
        effectsButton.BeforeFirstRefresh();
    }
    
    public override void RefreshView(ProfilePortraitPhotoScreenState.eMode zMode)
    {
        // Read from app state on every refresh rather than cached, so the toggle tracks the
        // overlay's current state.
        bool effectsIsOpen =
            StateManager.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(eGuiOverlayType.CAMERA_EFFECTS_PANEL);
        
        effectsButton.RefreshView(effectsIsOpen);
        base.RefreshView(zMode);
    }
}
