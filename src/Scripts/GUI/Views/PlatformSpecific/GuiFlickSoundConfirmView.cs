/*
 * Extends the flick image view with sound-oriented events: a pick-up event when a waiting card
 * gets a tracked touch, a landing event when touches end at or below the origin after a pick-up,
 * and a move event during a drag when the finger turns sharply. The firstTouchRegistered flag
 * pairs each landing with an earlier pick-up. These checks run around the base touch handling.
 */
using UnityEngine;

public class GuiFlickSoundConfirmView : GuiFlickConfirmImageView
{

    #region Fields
    private const float DIRECTION_OFFSET = 50;
    private const float DOWN_DIRECTION_OFFSET = 100;
    [SerializeField]
    private float directionAngleThreshold = 2.09f;    //angle threshold in radians (about 120 degrees)

    private WrappedEvent firstTouchEvent = new WrappedEvent();
    private WrappedEvent lastTouchEvent = new WrappedEvent();
    private WrappedEvent cardMoveEvent = new WrappedEvent();

    private bool firstTouchRegistered;

    private Vector2 lastPos;
    private Vector2 lastDirection;
    private float thresholdCosine;
    #endregion


    #region Properties
    public IListenableEvent FirstTouchEvent
    {
        get
        {
            return firstTouchEvent;
        }
    }
    public IListenableEvent LastTouchEvent
    {
        get
        {
            return lastTouchEvent;
        }
    }
    public IListenableEvent CardMoveEvent
    {
        get
        {
            return cardMoveEvent;
        }
    }
    #endregion

    #region Methods


    protected override void Awake()
    {
        // The threshold is stored as a cosine rounded to hundredths. The default 2.09 rad gives
        // about −0.496, which rounds to −0.50.
        thresholdCosine = Mathf.Cos(directionAngleThreshold);
        thresholdCosine = Mathf.Round(thresholdCosine * DOWN_DIRECTION_OFFSET) / DOWN_DIRECTION_OFFSET;
        base.Awake();
    }

    protected override void HandleLatestTouches(System.Collections.Generic.List<ScreenTouch> zLatestTouches)         
    {
        // Landing is checked before pick-up, so one update can close a gesture and then open
        // another.
        if (HasCardLanded(zLatestTouches.Count))
        {
            lastTouchEvent.Trigger();
            firstTouchRegistered = false;
        }

        if (HasPickedUp(zLatestTouches.Count))
        {
            firstTouchEvent.Trigger();
            firstTouchRegistered = true;
        }

        base.HandleLatestTouches(zLatestTouches);

        // Direction is tracked only after base handling has confirmed an active drag.
        if (FlickState == eFlickState.BEING_DRAGGED)
        {
            ChangeCurrentDirection(zLatestTouches[0].ScreenPosition);
        }

    }

    private bool HasCardLanded(int zLatestTouchesCount)
    {
        if (zLatestTouchesCount < 1)
        {
            if (Target.transform.localPosition.y <= OriginalPosition.y && firstTouchRegistered)
            {
                return true;
            }
        }
        return false;
    }

    private bool HasPickedUp(int zLatestTouchesCount)
    {
        if (FlickState == eFlickState.WAITING_TO_BE_DRAGGED && zLatestTouchesCount > 0 && !firstTouchRegistered && currentTouch != null)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Fires the move event when the angle between successive movement directions exceeds the
    /// threshold, that is, when their dot product falls below the stored cosine. With −0.50 that
    /// means a turn of more than about 120 degrees. Until a direction exists the last one is zero,
    /// so the dot product is 0 and nothing fires.
    /// </summary>
    private void ChangeCurrentDirection(Vector2 zTouchScreenPos)
    {
        Vector2 currentPos = ScreenToParentPixelsPerspective(zTouchScreenPos, Target.transform);
        // Identical positions would give a zero direction, so they are skipped.
        if (currentPos == lastPos)
        {
            return;
        }

        Vector2 currentDirection = new Vector2(currentPos.x - lastPos.x, currentPos.y - lastPos.y);
        currentDirection = currentDirection.normalized;
        float currentCosine = Vector2.Dot(lastDirection, currentDirection);

        if (currentCosine < thresholdCosine)
        {
            cardMoveEvent.Trigger();
        }

        lastDirection = currentDirection;
        lastPos = currentPos;
    }
    #endregion
}
