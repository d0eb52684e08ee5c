/*
 * Drives a test camera-effects feed. Each frame it selects the material of the current entry in a
 * serialized effect list, publishes it in the static webCamMaterial, and binds either the live
 * webcam texture or a placeholder to its _MainTex. It then writes a UV quad into _FeedUVBottom and
 * _FeedUVTop. The quad crops the feed to the effect's aspect, undoes source vertical mirroring,
 * rotates by the webcam rotation and mirrors front-facing feeds. CameraFXTestDisplayPane reads
 * webCamMaterial, which is static and therefore shared by every instance of this class.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraFXTestFeedView : MonoBehaviour
{
    [System.Serializable]
    public class EffectTextureReference
    {
        public string name;
        public Material material;
        public eCameraFXFeedUsage feedUsage;
    }

    [SerializeField]
    UnityEngine.Texture noWebCamTexture;

    /// <summary>
    /// The last RefreshView of any instance decides what all readers see. The field stays null
    /// until some RefreshView has run.
    /// </summary>
    public static Material webCamMaterial;

    [SerializeField]
    List<EffectTextureReference> effectTextures;

    [SerializeField]
    bool useTestCorrection;

    [SerializeField]
    eClockwiseWebCamRotation testRotation;

    [SerializeField]
    bool testFlipVertically;

    [SerializeField]
    bool testFlipHorizontally;

    [SerializeField]
    eCameraFXFeedUsage testFeedUsage;

    /// <summary>
    /// Records which camera's texture is bound. Null means the placeholder is bound or the state is
    /// unknown, which forces a rebind.
    /// </summary>
    eCameraFacingDirection? cameraDisplayedOnMaterial;

    /// <summary>
    /// An index into effectTextures. The list must be non-empty, or every lookup by this index
    /// throws.
    /// </summary>
    int currentCameraEffect = 0;

    protected virtual void Awake()
    {
        // This has an effect only if webCamMaterial was already assigned by an earlier
        // RefreshView; otherwise ApplyTextureToMaterial returns false.
        ApplyTextureToMaterial(noWebCamTexture);
    }

    protected virtual void Update()
    {
        CameraState cameraState = SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState;
        RefreshView(cameraState);
    }

    public string GetCurrentEffectName()
    {
        return effectTextures[currentCameraEffect].name;
    }

    public void MoveToNextEffect()
    {
        // Wraps forward: with three effects, index 2 becomes 0.
        int newIndex = currentCameraEffect + 1;
        if (newIndex >= effectTextures.Count)
        {
            newIndex = 0;
        }
        currentCameraEffect = newIndex;
    }

    public void MoveToPreviousEffect()
    {
        // Wraps backward: index 0 becomes Count - 1.
        int newIndex = currentCameraEffect - 1;
        if (newIndex < 0)
        {
            newIndex = effectTextures.Count - 1;
        }
        currentCameraEffect = newIndex;
    }

    void RefreshView(CameraState zCameraState)
    {
        // This runs first so the steps below act on the current effect's material. It also clears
        // cameraDisplayedOnMaterial, so the webcam texture is rebound every frame.
        SetActiveMaterial(currentCameraEffect);
        
        if (zCameraState.CameraIsOn == false)
        {
            BlankTheMaterial();
            return;
        }

        // Maps the requested direction to one the manager supports. If there is none, the method
        // returns with no texture or correction applied to the selected material.
        eCameraFacingDirection? facingDirection = SingletonMonoBehaviour<UnityWebCamManager>.Instance.GetSupportedFacingDirection(SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState.CurrentCameraDirection);

        if (facingDirection.HasValue == false || facingDirection.HasValue==false )
        {
            return;
        }

        WebCamTexture webCamTexture = SingletonMonoBehaviour<UnityWebCamManager>.Instance.GetWebCamTexture(facingDirection.Value);

        // Only a playing texture is shown; a missing or stopped one falls back to the placeholder.
        if (webCamTexture != null && webCamTexture.isPlaying)
        {
            eClockwiseWebCamRotation videoRotationAngle = eClockwiseWebCamRotation.ZERO;

            EnsureMaterialTextureMatchesCamera(facingDirection.Value);
            videoRotationAngle = WebCamHelper.CalculateSnappedVideoRotation(webCamTexture.videoRotationAngle);

            // When useTestCorrection is set, the inspector test values replace the measured
            // rotation, flips and feed usage.
            if (useTestCorrection == true)
            {
                ApplyCorrectionToMaterial(testRotation, testFlipVertically, testFlipHorizontally, testFeedUsage);
            }
            else
            {
                // Front-facing feeds are mirrored horizontally after rotation.
                bool flipResultHorizontally = facingDirection.Value == eCameraFacingDirection.FRONT_FACING;
                
                eCameraFXFeedUsage effectFeedUsage = GetEffectFeedUsage(currentCameraEffect);

                ApplyCorrectionToMaterial(videoRotationAngle, webCamTexture.videoVerticallyMirrored, flipResultHorizontally, effectFeedUsage);
            }
        }
        else
        {
            BlankTheMaterial();
        }
    }

    void BlankTheMaterial()
    {
        EnsureMaterialTextureIsBlank();
        
        // The placeholder gets the full quad with no crop, rotation or flips.
        ApplyCorrectionToMaterial(eClockwiseWebCamRotation.ZERO, false, false, eCameraFXFeedUsage.FULL_FEED);
    }

    void EnsureMaterialTextureIsBlank()
    {
        ApplyTextureToMaterial(noWebCamTexture);
        cameraDisplayedOnMaterial = null;
    }

    void EnsureMaterialTextureMatchesCamera(eCameraFacingDirection zFacingDirection)
    {
        // Rebinds only when the bound camera is unknown or differs from the requested one.
        if (cameraDisplayedOnMaterial.HasValue == false || cameraDisplayedOnMaterial.Value != zFacingDirection)
        {
            // Any exception leaves cameraDisplayedOnMaterial unchanged, so the bind is tried again
            // on the next call.
            try
            {
                if (SingletonMonoBehaviour<UnityWebCamManager>.Instance.DoesWebcamExist(zFacingDirection) == true)
                {
                    WebCamTexture webCamTexture = SingletonMonoBehaviour<UnityWebCamManager>.Instance.GetWebCamTexture(SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState.CurrentCameraDirection);
                    
                    ApplyTextureToMaterial(webCamTexture);
                    
                    cameraDisplayedOnMaterial = zFacingDirection;
                }
            }
            catch (System.Exception)
            {
            }
        }
    }

    /// <summary>
    /// Returns true only when both the texture and the material exist and SetTexture does not
    /// throw.
    /// </summary>
    bool ApplyTextureToMaterial(UnityEngine.Texture zTexture)
    {
        try
        {
            if (zTexture != null && webCamMaterial != null)
            {
                webCamMaterial.SetTexture("_MainTex", zTexture);
                return true;
            }
        }
        catch (System.Exception)
        {
        }
        
        return false;
    }

    void SetActiveMaterial(int zCameraEffectIndex)
    {
        webCamMaterial = GetEffectMaterial(zCameraEffectIndex);
        cameraDisplayedOnMaterial = null;
    }

    void ApplyCorrectionToMaterial(eClockwiseWebCamRotation zWebCamRotation,
                                                     bool zSourceVerticallyFlipped,
                                                     bool zFlipResultHorizontally,
                                                     eCameraFXFeedUsage zFeedUsage)
    {
        // Crop sizes come from the texture bound to the material, so this must run after the
        // texture is applied.
        int textureWidth = webCamMaterial.mainTexture.width;
        int textureHeight = webCamMaterial.mainTexture.height;

        QuadUV quad = new QuadUV();

        // A feed rotated by 90 or 270 degrees will end up sideways, so the crop aspect is chosen
        // in unrotated texture space.
        bool feedIsSideways = zWebCamRotation == eClockwiseWebCamRotation.NINETY
                               || zWebCamRotation == eClockwiseWebCamRotation.TWO_SEVENTY;

        quad = BuildInitialQuadUVForCameraFeed(
            zFeedUsage,
            feedIsSideways,
            textureWidth,
            textureHeight);

        // The steps run in this order: crop, undo source vertical mirroring, rotate, then mirror
        // the result. Reordering the flips and the rotation would mirror along the wrong axis once
        // the quad is turned.
        if (zSourceVerticallyFlipped == true)
        {
            quad.FlipVertically();
        }

        switch (zWebCamRotation)
        {
            case eClockwiseWebCamRotation.ZERO:
            default:
                //no rotation required  to match game orientation
                break;
            case eClockwiseWebCamRotation.NINETY:
                quad.RotateClockwise(1);
                break;
            case eClockwiseWebCamRotation.ONE_EIGHTY:
                quad.RotateClockwise(2);
                break;
            case eClockwiseWebCamRotation.TWO_SEVENTY:
                quad.RotateClockwise(3);
                break;
        }

        if (zFlipResultHorizontally == true)
        {
            quad.FlipHorizontally();
        }

        // Each vector packs two corners as (x, y, x, y) for the shader.
        Vector4 bottom = new Vector4(quad.BottomLeft.x, quad.BottomLeft.y, quad.BottomRight.x, quad.BottomRight.y);
        Vector4 top = new Vector4(quad.TopLeft.x, quad.TopLeft.y, quad.TopRight.x, quad.TopRight.y);

        webCamMaterial.SetVector("_FeedUVBottom", bottom);
        webCamMaterial.SetVector("_FeedUVTop", top);
    }

    Material GetEffectMaterial(int zCameraEffectIndex)
    {
        return effectTextures[zCameraEffectIndex].material;
    }

    eCameraFXFeedUsage GetEffectFeedUsage(int zCameraEffectIndex)
    {
        return effectTextures[zCameraEffectIndex].feedUsage;
    }

    static QuadUV BuildInitialQuadUVForCameraFeed(eCameraFXFeedUsage zFeedUsage,
                                                   bool zFeedIsSideways,
                                                   int zFeedTextureWidth,
                                                   int zFeedTextureHeight)
    {
        switch (zFeedUsage)
        {
            case eCameraFXFeedUsage.FOUR_THREE_ASPECT:
                // The crop is 3:4 in texture space for upright feeds and 4:3 for sideways ones, so
                // after rotation it appears as 3:4 either way.
                float aspect = zFeedIsSideways ? (4f / 3f) : (3f / 4f);
                return BuildInitialQuadUVWithAspect(aspect, zFeedTextureWidth, zFeedTextureHeight);
                
            case eCameraFXFeedUsage.FULL_FEED:
                // A full feed uses the default quad without cropping.
                return new QuadUV();
                
            case eCameraFXFeedUsage.SQUARE_IN_CENTER:
                return BuildInitialQuadUVWithAspect(1.0f, zFeedTextureWidth, zFeedTextureHeight);
                
            default:
                return new QuadUV();
                
        }
    }

    /// <summary>
    /// Centers a crop of the requested width-to-height ratio, trimming the sides of a wider feed or
    /// the top and bottom of a taller one. For example, a 640x480 feed with aspect 1.0 has a ratio
    /// of 1.333, which is greater than 1. The width needed is then 480 px and adjust is 0.75, so x
    /// runs from 0.125 to 0.875 and y from 0 to 1.
    /// </summary>
    static QuadUV BuildInitialQuadUVWithAspect(float zDesiredAspect, int zFeedTextureWidth, int zFeedTextureHeight)
    {
        QuadUV result = new QuadUV();

        float xMin, xMax, yMax, yMin;

        if ((float)zFeedTextureWidth / (float)zFeedTextureHeight > zDesiredAspect)
        {
            float pixelWidthNeeded = (float)zFeedTextureHeight * zDesiredAspect;
            float adjust = pixelWidthNeeded / (float)zFeedTextureWidth;
            xMin = 0.5f - adjust * 0.5f;
            xMax = 0.5f + adjust * 0.5f;
            yMax = 1.0f;
            yMin = 0.0f;
        }
        else
        {
            float pixelHeightNeeded = (float)zFeedTextureWidth / zDesiredAspect;
            float adjust = pixelHeightNeeded / (float)zFeedTextureHeight;
            xMin = 0.0f;
            xMax = 1.0f;
            yMax = 0.5f + adjust * 0.5f;
            yMin = 0.5f - adjust * 0.5f;
        }

        result.BottomLeft = new Vector2(xMin, yMin);
        result.BottomRight = new Vector2(xMax, yMin);
        result.TopLeft = new Vector2(xMin, yMax);
        result.TopRight = new Vector2(xMax, yMax);

        return result;
    }
}
