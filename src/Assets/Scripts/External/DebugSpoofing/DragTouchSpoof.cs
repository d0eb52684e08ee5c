/*
 * A drag spoof between two fixed points given as fractions of the screen size. Continue waits
 * until 0.1 s past startTime, then maps the time to a 0–1 proportion. Position lerps between the
 * points by that proportion and scales the result to pixels.
 */
using UnityEngine;

[System.Serializable]
public class DragTouchSpoof : BaseTouchSpoof
{
    [SerializeField]
    public float startTime;
    [SerializeField]
    public float endTime;
    [SerializeField]
    public Vector2 startPos;
    [SerializeField]
    public Vector2 endPos;

    private float delayTime = 0.1f;

    public override eTouchSpoofType Type
    {
        get{ return eTouchSpoofType.DRAG; }
    }

    protected float proportion = 0f;
    public override Vector2 Position()
    {
        Vector2 propPos = Vector2.Lerp(startPos, endPos, proportion);
        // For example, (0.5, 0.5) on a 1920×1080 screen becomes (960, 540).
        Vector2 screenPos = new Vector2(propPos.x * Screen.width, propPos.y * Screen.height);
        return screenPos;
    }

    public Vector2 EndPosition()
    {
        Vector2 propPos = Vector2.Lerp(startPos, endPos, 1f);
        Vector2 screenPos = new Vector2(propPos.x * Screen.width, propPos.y * Screen.height);
        return screenPos;
    }

    public override void StartTouch()
    {
        base.StartTouch();
        proportion = 0f;
    }

    public override void Continue(float zTime)
    {
        if (zTime < startTime + delayTime)
        {
            return;
        }
        base.Continue(zTime);
        // With startTime 1 and endTime 2.1, a time of 1.6 gives (1.6 − 1.1) / 1.0 = 0.5.
        // InverseLerp clamps the result to the 0–1 range.
        proportion = Mathf.InverseLerp(startTime + delayTime, endTime, zTime);
    }

    public override void Reset()
    {
        base.Reset();
        proportion = 0f;
    }

    public override float StartTime
    {
        get { return startTime; }
    }

    public override float EndTime
    {
        get { return endTime; }
    }
}
