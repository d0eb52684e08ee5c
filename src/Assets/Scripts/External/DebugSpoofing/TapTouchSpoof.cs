/*
 * A tap at a fixed point given as fractions of the screen width and height, held for 0.2 s from
 * tapTime. For example, (0.25, 0.5) on an 800×600 screen becomes (200, 300).
 */
using UnityEngine;

[System.Serializable]
public class TapTouchSpoof : BaseTouchSpoof {

    [SerializeField]
    public float tapTime;
    [SerializeField]
    private Vector2 screenPos;

    public override eTouchSpoofType Type{
        get{ return eTouchSpoofType.TAP; }
    }

    private const float TAP_DURATION = 0.2f;

    public override Vector2 Position()
    {
        Vector2 screenPosition = new Vector2(screenPos.x * Screen.width, screenPos.y * Screen.height);
        return screenPosition;
    }

    public override float StartTime
    {
        get{ return tapTime;}
    }

    public override float EndTime
    {
       get {return tapTime + TAP_DURATION;}
    }
}
