/*
 * A tap on an NGUI widget's centre, held for 0.1 s from tapTime. The screen position is recomputed
 * through the main camera on every Position call, so it follows a moving widget. Subclasses can
 * swap the widget by overriding TargetWidget. When TargetWidget is null, Position returns (0, 0)
 * and Valid is false.
 */
using UnityEngine;

[System.Serializable]
public class TapWidgetTouchSpoof : BaseTouchSpoof
{
    /// <summary>
    /// Reads the field directly, so it ignores any TargetWidget override.
    /// </summary>
    public string WidgetName
    {
        get { return targetwidget.name; }
    }

    [SerializeField]
    public float tapTime;
    [SerializeField]
    private UIWidget targetwidget;

    private const float TAP_DURATION = 0.1f;

    public override eTouchSpoofType Type
    {
        get { return eTouchSpoofType.TAP_WIDGET; }
    }

    protected virtual UIWidget TargetWidget
    {
        get { return targetwidget; }
    }

    public override Vector2 Position()
    {
        if(TargetWidget == null)
        {
            return Vector2.zero;
        }

        Vector3 worldCenter = TargetWidget.worldCenter;
        Vector3 screenPos = Camera.main.WorldToScreenPoint(worldCenter);
        return new Vector2(screenPos.x, screenPos.y);
    }

    public override float StartTime
    {
        get { return tapTime; }
    }

    public override float EndTime
    {
        get { return tapTime + TAP_DURATION; }
    }

    public override bool Valid
    {
        get
        {
            if (TargetWidget == null)
            {
                return false;
            }
            // A widget that exists but is inactive in the hierarchy also counts as invalid.
            if (!TargetWidget.gameObject.activeInHierarchy)
            {
                return false;
            }
            return true;
        }
    }
}
