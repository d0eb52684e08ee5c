/*
 * A drag spoof anchored on an NGUI widget. StartTouch takes the widget's centre in screen pixels
 * from the main camera. The touch then moves by the pixel offset dragEndRelative as the proportion
 * rises from 0 to 1. The timing matches DragTouchSpoof. Valid requires the widget to exist and to
 * be active in the hierarchy.
 */
using UnityEngine;

public class DragWidgetTouchSpoof : BaseTouchSpoof
{
    public string WidgetName
    {
        get { return targetWidget.name; }
    }

    [SerializeField]
    public float startTime;
    [SerializeField]
    public float endTime;
    [SerializeField]
    protected UIWidget targetWidget;
    [SerializeField]
    protected Vector2 dragEndRelative = Vector2.zero;

    private Vector2 targetStartPos = Vector2.zero;
    protected float proportion = 0f;

    private float delayTime = 0.1f;

    public override eTouchSpoofType Type
    {
        get{ return eTouchSpoofType.DRAG_WIDGET; }
    }

    public override void StartTouch()
    {
        base.StartTouch();
        proportion = 0f;
        Vector3 worldPos = targetWidget.worldCenter;
        // Captured once, so if the widget moves after the touch starts, the drag path does not
        // change.
        targetStartPos = (Vector2)Camera.main.WorldToScreenPoint(worldPos);
    }

    public override Vector2 Position()
    {
        return targetStartPos + Vector2.Lerp(Vector2.zero, dragEndRelative, proportion);
    }

    /// <summary>
    /// Adds the offset to the current Position, not to the captured start.
    /// </summary>
    public Vector2 EndPosition()
    {
        return Position() + dragEndRelative;
    }

    public override void Continue(float zTime)
    {
        if (zTime < startTime + delayTime)
        {
            return;
        }
        base.Continue(zTime);
        // With startTime 2 and endTime 3.1, a time of 2.55 gives a proportion of 0.5, so the touch
        // is half of dragEndRelative from the start.
        proportion = Mathf.InverseLerp(startTime + delayTime, endTime, zTime);
    }

    public override void Reset()
    {
        proportion = 0f;
        base.Reset();
    }

    public override float StartTime
    {
        get
        {
            return startTime;
        }
    }

    public override float EndTime
    {
        get
        {
            return endTime;
        }
    }

    public override bool Valid
    {
        get
        {
            if(targetWidget == null)
            {
                return false;
            }
            if(!targetWidget.gameObject.activeInHierarchy)
            {
                return false;
            }
            return true;
        }
    }
}
