/*
 * Keeps the shared background in step with a zoomable widget by copying its pans and zooms.
 * BeforeFirstRefresh records the widget's screen position, scaled pixel size, local position and
 * scale, and marks the state dirty. The next RefreshView therefore pans and zooms unconditionally,
 * and later refreshes act only when the local position or scale has changed. User pan and zoom
 * events from the sibling GuiWidgetZoomableImageView apply at once and then run the same check,
 * with all changes measured from the last recorded values.
 */
using UnityEngine;

public class GuiZoomingBackgroundAffectorView : MonoBehaviour
{
    [SerializeField] private UIWidget target;

    private Vector3 targetPos;
    private Vector3 currentScale;
    private Vector3 widgetPixelSize;
    private Vector3 widgetPixelPos;
    private GuiWidgetZoomableImageView zoomImageView;
    private bool dirty;

    private void Awake()
    {
        zoomImageView = GetComponent<GuiWidgetZoomableImageView>();
        zoomImageView.ZoomAppliedEvent.RegisterListener(HandleUserZoom);
        zoomImageView.PanAppliedEvent.RegisterListener(HandleUserPan);
    }

    public void BeforeFirstRefresh()
    {
        widgetPixelSize = new Vector3(target.width * target.transform.localScale.x, target.height * target.transform.localScale.y);
        widgetPixelPos = WidgetNguiPosition(target.transform);
        targetPos = target.transform.localPosition;
        currentScale = target.transform.localScale;
        dirty = true;
    }


    public void RefreshView()
    {
        EnsureCorrectPosition();
    }

    private void EnsureCorrectPosition()
    {
        // if there is a pos difference we need to update our bg position
        if (targetPos != target.transform.localPosition || dirty)
        {
            HandlePan();
        }

        if (CanUpdateZoom())
        {
            HandleZoom();
        }

        dirty = false;
    }

    /// <summary>
    /// Dirty forces a zoom on the first refresh after BeforeFirstRefresh; after that, only a change
    /// in local scale triggers one.
    /// </summary>
    private bool CanUpdateZoom()
    {
        if (dirty)
        {
            return true;
        }

        if (currentScale != target.transform.localScale)
        {
            return true;
        }

        return false;
    }

    private void HandleUserZoom()
    {
        HandleZoom();
        EnsureCorrectPosition();
    }

    private void HandleUserPan()
    {
        HandlePan();
        EnsureCorrectPosition();
    }

    private void HandleZoom()
    {
        ZoomBackground();

        currentScale = (Vector2)target.transform.localScale;
    }

    private void ZoomBackground()
    {
        Vector3 currentPos = WidgetNguiPosition(target.transform);
        Vector3 newSize = new Vector3(target.width * target.transform.localScale.x, target.height * target.transform.localScale.y);
        // The zoom ratio is the new width over the previous width; e.g. width 200 at scale 1
        // changed to scale 1.5 gives 300 / 200 = 1.5, applied around the widget's current screen
        // position.
        float scaleDiff = newSize.x / widgetPixelSize.x;
        widgetPixelSize = newSize;

        SingletonMonoBehaviour<GuiBackgroundView>.Instance.ScaleBackgroundRect(scaleDiff, (Vector2)currentPos);
    }


    private void HandlePan()
    {
        PanBackground();

        targetPos = target.transform.localPosition;
    }


    private void PanBackground()
    {
        Vector3 currPos = WidgetNguiPosition(target.transform);
        // The background moves by the screen-space change since the last pan, and the new position
        // becomes the baseline for the next one.
        Vector3 diff = currPos - widgetPixelPos;
        widgetPixelPos = currPos;

        SingletonMonoBehaviour<GuiBackgroundView>.Instance.MoveBackgroundRect((Vector2)diff);
    }

    private static Vector3 WidgetNguiPosition(Transform zTransform)
    {
        return Camera.main.WorldToScreenPoint(zTransform.position);
    }
    private static string VectorToString(Vector3 zVector)
    {
        return "x: " + zVector.x.ToString("N6") + ", y: " + zVector.y.ToString("N6");
    }

}
