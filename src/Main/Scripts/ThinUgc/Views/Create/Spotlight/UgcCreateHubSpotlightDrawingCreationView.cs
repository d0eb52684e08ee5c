/*
 * A preview of the shelved drawing. When activated, it reads the shelved drawing's background and
 * foreground texture ids and loads both from the texture provider, falling back to
 * GuaranteedGetTexture when the plain Texture is null. The background is reused when its id is
 * unchanged and a texture is already set; the foreground is fetched again on every activation.
 */
using UnityEngine;

public class UgcCreateHubSpotlightDrawingCreationView : UgcCreateHubSpotlightCreationView
{
    [SerializeField]
    private UITexture bgTexture;

    [SerializeField]
    private UITexture fgTexture;

    private string displayedBackgroundId;
    private string displayedForegroundId;

    /// <summary>
    /// Shows the shelved drawing's background and foreground textures when active.
    /// </summary>
    public override void RefreshCreation(bool zShouldBeActive)
    {
        base.RefreshCreation(zShouldBeActive);

        // When inactive, the method returns early, so no shelved state is read.
        if(!zShouldBeActive)
        {
            return;
        }

        UgcShelvedCreationStateContainer shelvedCreations = SingletonMonoBehaviour<StateManager>.Instance.UGCState.ShelvedCreations;

        UgcShelvedCreationState stateForShelvedCreation = shelvedCreations.GetShelvedCreationOfType(eUgcChallengeType.DRAWING);
        // Records which challenge the shown drawing belongs to, for readers of ChallengeId.
        challengeId = stateForShelvedCreation.ChallengeId;

        string backgroundId = shelvedCreations.ShelvedDrawingCreation.BackgroundImageState.TextureId;
        string foregroundId = shelvedCreations.ShelvedDrawingCreation.ForegroundImageState.TextureId;

        DisplayImages(backgroundId, foregroundId);
    }

    private void DisplayImages(string zBackgroundID, string zForegroundID)
    {
        // Both checks are needed: a matching id alone is not enough if no texture was ever
        // assigned.
        if (zBackgroundID == displayedBackgroundId && bgTexture.mainTexture != null)
        {
            //do nothing
        }
        else
        {
            bgTexture.mainTexture = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(zBackgroundID).Texture;

            if (bgTexture.mainTexture == null)
            {
                bgTexture.mainTexture = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(zBackgroundID).GuaranteedGetTexture();
            }

            // The id is recorded only after a texture has been assigned, so the cache stays
            // consistent with what is displayed.
            displayedBackgroundId = zBackgroundID;
        }

        // The foreground has no id cache, so it is looked up again on every call.
        fgTexture.mainTexture = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(zForegroundID).Texture;

        if (fgTexture.mainTexture == null)
        {
            fgTexture.mainTexture = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(zForegroundID).GuaranteedGetTexture();
        }
    }
}
