/*
 * Keeps a set of per-effect camera materials showing either a placeholder texture or a live webcam
 * feed, plus the UV corners that correct that feed's rotation and mirroring. Awake first swaps
 * every material for a private copy and then blanks it, so later writes never touch the shared
 * material assets. Texture changes are gated on the facing direction last applied. Correction
 * changes are gated on cached rotation, flip and size values, so repeated calls with the same
 * input cost only a comparison.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Works in tandem with CameraFeedCorrectionHelper, giving the material's correction attribute correct values given a webcamtexture and the camera's orientation.
/// </summary>
public class CameraFeedMaterialManager : SingletonMonoBehaviour<CameraFeedMaterialManager>
{
    [Serializable]
    public class MaterialReference
    {
        /// <summary>
        /// Lookup key for GetMaterial; the first entry with a matching effect wins.
        /// </summary>
        public eCameraEffect effect;
        public Material material;
        /// <summary>
        /// Entries with the same usage share one computed UV quad during a correction pass.
        /// </summary>
        public eCameraFXFeedUsage feedUsage;
    }

    [SerializeField]
    private Texture noWebCamTexture;

    [SerializeField]
    List<MaterialReference> materialReferences;

    /// <summary>
    /// Null means the placeholder is showing, so the next EnsureAllMaterialTexturesMatchCamera call
    /// always applies the feed.
    /// </summary>
    private eCameraFacingDirection? cameraDisplayedOnMaterials = null;
    private eClockwiseWebCamRotation cachedRotation;
    private bool cachedVerticalFlip;
    private bool cachedHorizontalFlip;
    /// <summary>
    /// Starts at zero, so the 32x32 blanking call made from Awake always counts as a change and
    /// writes the corner vectors.
    /// </summary>
    private Vector2 cachedDimensions = Vector3.zero;

    protected virtual void Awake()
    {
        // Must run before blanking; otherwise the texture and vectors would be written into the
        // shared assets rather than the copies.
        CreateInstanceOfAllMaterials();
        EnsureAllMaterialsBlanked();
    }
        
    public void EnsureAllMaterialsBlanked()
    {
        ApplyTextureToAllMaterials(noWebCamTexture);
        // Resets correction to no rotation and no flips at a nominal 32x32, and records these
        // values in the cache.
        ApplyCorrectionToAllMaterials(eClockwiseWebCamRotation.ZERO, false, false, new Vector2(32, 32));
        // Clearing the facing makes the next camera request reapply the feed, even for the same
        // camera.
        cameraDisplayedOnMaterials = null;
    }

    public void EnsureAllMaterialTexturesMatchCamera(WebCamTexture zWebCamTexture, eCameraFacingDirection zFacingDirection)
    {
        // Skips the work when this facing is already displayed. If applying throws, the facing is
        // not recorded and the next call tries again.
        if (!cameraDisplayedOnMaterials.HasValue || cameraDisplayedOnMaterials.Value != zFacingDirection)
        {
            try
            {
                ApplyTextureToAllMaterials(zWebCamTexture);
                cameraDisplayedOnMaterials = zFacingDirection;
            }
            catch (Exception)
            {
            }
        }
    }

    public Material GetMaterial(eCameraEffect zCameraEffect)
    {
        // After Awake this returns the per-instance copy, not the asset; it returns null when no
        // entry has this effect.
        MaterialReference reference = materialReferences.Find(p => p.effect == zCameraEffect);

        if (reference != null)
            return reference.material;

        return null;
    }

    private void ApplyTextureToAllMaterials(Texture zTexture)
    {
        for (int i = 0; i < materialReferences.Count; i++)
        {
            MaterialReference materialReference = materialReferences[i];
            ApplyTextureToMaterial(materialReference.material, zTexture);
        }
    }

    private void ApplyTextureToMaterial(Material zMaterial, Texture zTexture)
    {
        try
        {
            // Null textures or materials are ignored, and an unchanged texture is not reassigned.
            if (zTexture != null && zMaterial != null && zMaterial.mainTexture != zTexture)
            {
                zMaterial.mainTexture = zTexture;
            }
        }
        catch (Exception)
        {
        }
    }

    public void ApplyCorrectionToAllMaterials(WebCamTexture zWebCamTexture, bool zFlipResultHorizontally)
    {
        // The raw rotation angle is snapped to one of the enum steps before correction is worked
        // out.
        eClockwiseWebCamRotation webCamRotation = WebCamHelper.CalculateSnappedVideoRotation(zWebCamTexture.videoRotationAngle);
        Vector2 webCamDimensions = new Vector2((float)zWebCamTexture.GetHackedWidth(), (float)zWebCamTexture.GetHackedHeight());
        ApplyCorrectionToAllMaterials(webCamRotation, zWebCamTexture.videoVerticallyMirrored, zFlipResultHorizontally, webCamDimensions);
    }

    /// <summary>
    /// Uses the camera feed orientations parameters to provide intended corrections for materials.
    /// </summary>
    /// <param name="zWebCamRotation"></param>
    /// <param name="zSourceVerticallyFlipped"></param>
    /// <param name="zFlipResultHorizontally"></param>
    /// <param name="zWebCamDimensions"></param>
    public void ApplyCorrectionToAllMaterials(eClockwiseWebCamRotation zWebCamRotation, bool zSourceVerticallyFlipped, bool zFlipResultHorizontally, Vector2 zWebCamDimensions)
    {
        // Also updates the cache, so the work runs only when some input differs from the previous
        // call.
        if (!CorrectionNeeded(zWebCamRotation, zSourceVerticallyFlipped, zFlipResultHorizontally, zWebCamDimensions))
            return;

        Dictionary<eCameraFXFeedUsage, QuadUV> usageReference = new Dictionary<eCameraFXFeedUsage, QuadUV>();

        for (int i = 0; i < materialReferences.Count; i++)
        {
            MaterialReference materialReference = materialReferences[i];

            eCameraFXFeedUsage feedUsage = materialReference.feedUsage;

            QuadUV uvsForCamera;

            // Computes at most once per usage. For example, three materials spread over two usages
            // need only two calculations.
            if (!usageReference.ContainsKey(feedUsage))
            {
                QuadUV uvsForCameraFeed = CameraFeedCorrectionHelper.CalculateCorrectionQuadUVs(zWebCamRotation, zSourceVerticallyFlipped, zFlipResultHorizontally, feedUsage, zWebCamDimensions);
                usageReference.Add(feedUsage, uvsForCameraFeed);
            }

            uvsForCamera = usageReference[feedUsage];

            ApplyCorrectionToMaterial(materialReference.material, uvsForCamera);
        }
    }

    private void ApplyCorrectionToMaterial(Material zMaterial, QuadUV zFeedUV)
    {
        // Packs two corners into one vector as (BL.x, BL.y, BR.x, BR.y); the top pair follows the
        // same layout.
        Vector4 bottomVectors = new Vector4(zFeedUV.BottomLeft.x, zFeedUV.BottomLeft.y, zFeedUV.BottomRight.x, zFeedUV.BottomRight.y); ;
        Vector4 topVectors = new Vector4(zFeedUV.TopLeft.x, zFeedUV.TopLeft.y, zFeedUV.TopRight.x, zFeedUV.TopRight.y); ;

        zMaterial.SetVector("_FeedUVBottom", bottomVectors);
        zMaterial.SetVector("_FeedUVTop", topVectors);
    }

    private bool CorrectionNeeded(eClockwiseWebCamRotation zWebCamRotation, bool zSourceVerticallyFlipped, bool zFlipResultHorizontally, Vector2 zWebCamDimensions)
    {
        bool result = false;

        // Every check runs and the cache is overwritten whatever the result, so the next call
        // compares against these inputs.
        if (cachedRotation != zWebCamRotation)
            result = true;

        if (cachedVerticalFlip != zSourceVerticallyFlipped)
            result = true;

        if (cachedHorizontalFlip != zFlipResultHorizontally)
            result = true;

        if (cachedDimensions != zWebCamDimensions)
            result = true;

        cachedRotation = zWebCamRotation;
        cachedVerticalFlip = zSourceVerticallyFlipped;
        cachedHorizontalFlip = zFlipResultHorizontally;
        cachedDimensions = zWebCamDimensions;

        return result;
    }

    private void CreateInstanceOfAllMaterials()
    {
        for(int i = 0; i < materialReferences.Count; i++)
        {
            MaterialReference materialReference = materialReferences[i];

            // The copy takes the original's name plus a suffix, and it replaces the serialized
            // reference for the life of this object.
            Material instantiatedMaterial = new Material(materialReference.material);
            instantiatedMaterial.name = instantiatedMaterial.name + " (Instance)";

            materialReference.material = instantiatedMaterial;
        } 
    }
}
