/*
 * Shows the captured photo as a polaroid with a zoomable crop view. When the main area enters
 * captured-image mode, RefreshPreviewTexture loads the drawing background texture and sets a
 * centred 3:4 crop. RefreshView then toggles the edit guide and the crop interactivity, but only
 * while this object is active.
 */
using UnityEngine;

public class TakePhotoScreenPolaroidAreaView : MonoBehaviour, IActivatable
{
    [SerializeField] private UITexture polaroidTexture;
    [SerializeField] private TakePhotoCropZoomableImageView zoomableImage;
    [SerializeField] private GameObject imageEditGuideOwner;

    public IListenableEvent<GuiInputEventArgs> InputEvent
    {
        get { return inputEvent; }
    }
    private WrappedEvent<GuiInputEventArgs> inputEvent = new WrappedEvent<GuiInputEventArgs>();

    public void BeforeFirstRefresh()
    {
        Deactivate();
    }

    public void RefreshView(eTakePhotoScreenMainAreaMode zDisplayMode, bool zIsImageEditActive)
    {
        // Skips everything while inactive, as it is after BeforeFirstRefresh until Activate is
        // called.
        if (!gameObject.activeSelf)
        {
            return;
        }

        imageEditGuideOwner.EnsureActive(zIsImageEditActive);

        zoomableImage.EnsureInteractivitySet(zIsImageEditActive);
        zoomableImage.RefreshView(zIsImageEditActive);
    }

    public void Activate()
    {
        gameObject.SetActive(true);
    }

    public void Deactivate()
    {
        gameObject.SetActive(false);
    }

    public void RefreshPreviewTexture()
    {
        Texture previewTexture = RetrieveCurrentPreviewTexture();
        polaroidTexture.mainTexture = previewTexture;
        Rect visibleUVRect = CalculateInitialUVRectForImage(previewTexture);
        zoomableImage.ForceSetUVRect(visibleUVRect);
    }

    private Texture RetrieveCurrentPreviewTexture()
    {
        return StateManager.Instance.AppState.AppImageContainerState.DrawingBackgroundImage.Texture.Texture;
    }

    /// <summary>
    /// Returns the largest centred UV rect with a 3:4 width-to-height ratio. A 1080x1920 texture
    /// gives ratio 0.5625, below 0.75, so the height scale is 0.75 and the rect is (0, 0.125, 1,
    /// 0.75). A 1920x1080 texture gives a width scale of 0.421875 and the rect (0.2890625, 0,
    /// 0.421875, 1).
    /// </summary>
    private static Rect CalculateInitialUVRectForImage(Texture zTexture)
    {
        float currentRatio = ((float)zTexture.width) / zTexture.height;
        float desiredRatio = 3f / 4f;

        float uvXScale;
        float uvYScale;

        // An exact float comparison; only a ratio exactly equal to 0.75 takes this path and
        // returns the full rect.
        if (currentRatio == desiredRatio)
        {
            uvXScale = 1f;
            uvYScale = 1f;
            return new Rect(0, 0, 1, 1);
        }
        else if (currentRatio < desiredRatio)
        {
            uvXScale = 1f;
            uvYScale = currentRatio / desiredRatio;
        }
        else
        {
            uvXScale = desiredRatio / currentRatio;
            uvYScale = 1f;
        }

        return new Rect((1f - uvXScale) * 0.5f, (1f - uvYScale) * 0.5f, uvXScale, uvYScale);
    }
}
