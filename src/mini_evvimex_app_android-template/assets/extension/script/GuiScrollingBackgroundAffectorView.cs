/*
 * Moves the shared background by the same screen-space distance that a scroll view's transform
 * moves. Start subscribes to scroll updates. SetOriginalPosition takes a baseline and turns
 * tracking on. Each later update passes the change since the previous position to the background,
 * then makes the current position the new baseline.
 */
using UnityEngine;

public class GuiScrollingBackgroundAffectorView : MonoBehaviour
{
    public enum eState { TRACKING, NOT_TRACKING }

    private eState state;
    [SerializeField] private GuiScrollView dragScrollView;
    private Vector2 screenPos;

    protected virtual void Start()
    {
        dragScrollView.OnScrollUpdated.RegisterListener(UpdateScroll);
    }

    /// <summary>
    /// Turns tracking off, so scroll updates are ignored until SetOriginalPosition sets a baseline.
    /// </summary>
    public void BeforeFirstRefresh()
    {
        state = eState.NOT_TRACKING;
    }

    public void SetOriginalPosition()
    {
        screenPos = ScreenPosition(dragScrollView.transform);
        state = eState.TRACKING;
    }

    private void UpdateScroll()
    {
        if (state == eState.NOT_TRACKING)
        {
            return;
        }

        Vector2 currPos = ScreenPosition(dragScrollView.transform);
        // Only the change is sent, so the background builds up the movement step by step; e.g. a
        // baseline of (100,200) and a current position of (90,200) move it by (-10,0).
        Vector2 diff = currPos - screenPos;
        screenPos = currPos;


        SingletonMonoBehaviour<GuiBackgroundView>.Instance.MoveBackgroundRect(diff);
    }

    private static Vector2 ScreenPosition(Transform zWidget)
    {
        Vector3 thisPosition = Camera.main.WorldToScreenPoint(zWidget.position);
        return new Vector2(thisPosition.x, thisPosition.y);
    }

    private static string VectorToString(Vector3 zVector)
    {
        return "x: " + zVector.x.ToString("N6") + ", y: " + zVector.y.ToString("N6");
    }
}
