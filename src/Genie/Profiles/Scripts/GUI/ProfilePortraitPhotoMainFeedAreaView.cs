/*
 * Main camera-feed area of the portrait photo screen. On top of the shared panel transitions, it
 * fires a flash when a capture is reported, puts the local player's portrait texture on the
 * polaroid in PHOTO_CONFIRM, and shows viewfinder content only in FEED_NO_PHOTO outside a
 * transition. The screen view calls BeforeFirstRefresh on entry and RefreshView afterward.
 */
using UnityEngine;

public class ProfilePortraitPhotoMainFeedAreaView : ProfilePortraitPhotoPanelView
{
    [SerializeField] private PhotoFlashEffect flash;
    [SerializeField] private UITexture polaroidTexture;
    [SerializeField] private TakePhotoScreenBackgroundCardView card;
    [SerializeField] private SlidingPanelView viewfinderVisual;
    
    public override void BeforeFirstRefresh(ProfilePortraitPhotoScreenState.eMode zMode)
    {
        flash.BeforeFirstRefresh();
        
        RefreshVisuals(zMode);
        
        card.Activate();
        
        // The viewfinder starts hidden; RefreshView then shows it only when the mode and
        // transition allow.
        viewfinderVisual.RefreshView(false, true);
        
        base.BeforeFirstRefresh(zMode);
    }

    public void RefreshView(bool zImageCapturedSinceLastRefresh, ProfilePortraitPhotoScreenState zState)
    {
        // We refresh the base implementation here to make sure the state is up to date
        // at the earliest possible moment. We need this because the rest of the refresh
        // will be stuck until it's up-to-date.
        base.RefreshView(zState.Mode);
        
        RefreshFlashEffects(zImageCapturedSinceLastRefresh);
        RefreshVisuals(zState.Mode);

        // E.g. FEED_NO_PHOTO with IsMidTransition false gives true; PHOTO_CONFIRM, or any mode
        // mid-transition, gives false.
        bool showCameraContent = zState.Mode == ProfilePortraitPhotoScreenState.eMode.FEED_NO_PHOTO && !zState.IsMidTransition;
        viewfinderVisual.RefreshView(showCameraContent, false);
    }
    
    private void RefreshFlashEffects(bool zCaptureSinceLastRefresh)
    {
        flash.RefreshView(zCaptureSinceLastRefresh);
    }

    private void RefreshVisuals(ProfilePortraitPhotoScreenState.eMode zMode)
    {
        
        if (zMode == ProfilePortraitPhotoScreenState.eMode.PHOTO_CONFIRM)
        {
            // The texture id comes from the local player's portrait, so the polaroid shows
            // whatever that portrait references.
            string photoTextureName = StateManager.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetLocalPlayer().PlayerPortrait.TextureId;
            
            // With no texture for the id yet, the polaroid keeps its previous texture, and the
            // next refresh tries again.
            if (SingletonMonoBehaviour<DebugTextureProvider>.Instance.HasTexture(photoTextureName) == false)
            {
                return;
            }

            Texture2D photoTexture = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(photoTextureName).Texture2D;

            // Assigning only on change avoids re-setting the UI texture on every refresh.
            if (polaroidTexture.mainTexture != photoTexture)
            {
                polaroidTexture.mainTexture = photoTexture;
            }
        }
    }
}
