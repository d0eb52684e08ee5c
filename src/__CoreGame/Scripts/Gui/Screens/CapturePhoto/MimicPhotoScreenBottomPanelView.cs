/*
 * Bottom panel of the mimic photo screen. Each refresh marks the effects button with whether the
 * camera effects overlay is open, shows the party game's mimic target texture, shows the main feed
 * once an image has been captured, and enables capture only when CameraHelper allows it.
 * BeforeFirstRefresh hides the main feed, and later refreshes only ever turn it on.
 */
using UnityEngine;

public class MimicPhotoScreenBottomPanelView : MonoBehaviour
{
    [SerializeField]
    private GuiSimpleButtonView captureButton = null;

    [SerializeField]
    private ButtonInteractionToggleView effectsButton = null;

    [SerializeField]
    private TextureDisplayView mimicTargetDisplay = null;

    [SerializeField]
    private GameObject mainFeed = null;

    public void BeforeFirstRefresh()
    {
        effectsButton.BeforeFirstRefresh();
        mainFeed.EnsureActive(false);
    }

    public void RefreshView(bool zImageCapturedSinceLastRefresh)
    {
        bool isEffectPanelOpen = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(eGuiOverlayType.CAMERA_EFFECTS_PANEL);
        effectsButton.RefreshView(isEffectPanelOpen);

        RefreshTargetDisplay();
        RefreshPreviewArea(zImageCapturedSinceLastRefresh);

        bool isCaptureAllowed = CameraHelper.CheckIfCaptureIsAllowed();
        captureButton.EnsureInteractivitySet(isCaptureAllowed);
    }

    private void RefreshTargetDisplay()
    {
        string targetLocalTextureId = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.MimicTargetTextureId;

        mimicTargetDisplay.RefreshView(targetLocalTextureId);
    }

    private void RefreshPreviewArea(bool zImageCapturedSinceLastRefresh)
    {
        // Without a new capture, the feed keeps whatever state it already has.
        if (zImageCapturedSinceLastRefresh == true)
        {
            mainFeed.EnsureActive(true);
        }
    }
}
