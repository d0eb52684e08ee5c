/*
 * Turns touches on the drawing canvas into a stream of stroke events for DrawActionOccurredEvent
 * listeners. HandleLatestTouches receives the latest touches from the base touch view.
 * ManageTouches may first pass the stroke to another finger; then a stroke is started by a touch
 * valid for new gestures, continued by the tracked finger, or ended when that finger or every
 * touch is gone. Positions are converted from screen to this transform's local space, and each
 * continued point is tagged in or out of frame by the box collider's bounds. A live stroke blocks
 * other interaction, and disabling the view ends any open stroke.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Drawing canvas interface.
/// </summary>
public class DrawingView : GuiAbstractTouchableElementView
{
    #region Unity Inspector

    [SerializeField]
    private Collider toolAreaCollider;
    
    /// <summary>
    /// When true, a finger change in ManageTouches is allowed only more than STROKE_TIMER_DIFF
    /// seconds after the stroke began.
    /// </summary>
    [SerializeField]
    private bool useStrokeTimer;

    #endregion

    private WrappedEvent<DrawingScreenDrawEventArgs> drawActionOccurredEvent = new WrappedEvent<DrawingScreenDrawEventArgs>();

    /// <summary>
    /// Real time at which the current stroke began.
    /// </summary>
    private float strokeTimer;
    private readonly float STROKE_TIMER_DIFF = 0.1f;
    
    /// <summary>
    /// Finger that owns the current stroke; null means no stroke, which is what InStroke tests.
    /// </summary>
    private int? strokeFingerId;

    public IListenableEvent<DrawingScreenDrawEventArgs> DrawActionOccurredEvent
    {
        get
        {
            return this.drawActionOccurredEvent;
        }
    }

    private bool InStroke
    {
        get
        {
            return this.strokeFingerId.HasValue;
        }
    }

    protected override void Awake()
    {
        base.Awake();

        // A missing tool area only logs a warning; CheckIfMeetsColliderRequirements then excludes
        // nothing beyond the base check.
        if (this.toolAreaCollider == null)
        {
			Debug.LogWarning("DrawingView does not have a tool area collider set, it probably should!");
        }
    }

    private void SetUseStrokeTimer(bool zUseStrokeTimer)
    {
        this.useStrokeTimer = zUseStrokeTimer;
    }

    private bool GetUseStrokeTimer()
    {
        return this.useStrokeTimer;
    }

    /// <summary>
    /// Initialises the texture to blank.
    /// </summary>
    public void InitialiseTexture()
    {
        this.ClearTexture();
    }

    protected sealed override void HandleLatestTouches(List<ScreenTouch> zLatestTouches)
    {
        this.ManageTouches(zLatestTouches);
        
        // ManageTouches runs first so any finger change is in place before the tracked finger is
        // looked up.
        bool noTouchesSeen = zLatestTouches.Count <= 0;

        if (noTouchesSeen)
        {
            this.EnsureStrokeEnded();
        }
        else if(this.InStroke == false)
        {
            // Only the first touch valid for new gestures can start a stroke; other fingers are
            // ignored.
            ScreenTouch touch = zLatestTouches.Find(p => p.IsValidForNewGestures);

            if(touch != null)
            {
                this.ProcessDrawingTouch(touch);
            }
        }
        else
        {
            ScreenTouch screenTouch = zLatestTouches.Find(p => p.FingerId == strokeFingerId.Value);

            if (screenTouch != null)
            {
                this.ProcessDrawingTouch(screenTouch);
            }
            else
            {
                // The tracked finger left the list, so the stroke closes with an END event.
                EnsureStrokeEnded();
            }
        }
    }

    protected override bool CheckIfMeetsColliderRequirements(Vector3 zTouchScreenPosition)
    {
        bool meetsBaseRequirements = base.CheckIfMeetsColliderRequirements(zTouchScreenPosition);
        // Touches over the tool area are rejected so tool buttons do not also draw.
        bool screenPosOverlapsToolArea = this.toolAreaCollider != null && ScreenPointOverlapsCollider(zTouchScreenPosition, this.toolAreaCollider);

        return meetsBaseRequirements && screenPosOverlapsToolArea == false;
    }

    private void ManageTouches(List<ScreenTouch> zTouches)
    {
        if (zTouches == null)
        {
            return;
        }

        // A finger change is only considered while a stroke is live and more than one touch is
        // present.
        if (this.InStroke && zTouches.Count > 1)
        {
            ScreenTouch currentStrokeFingerIdTouch = null;
            ScreenTouch newValidForGestureTouch = null;

            for (int i = 0; i < zTouches.Count; ++i)
            {
                ScreenTouch curTouch = zTouches[i];
                
                if (curTouch == null)
                {
                    continue;
                }

                if (curTouch.FingerId == this.strokeFingerId.Value)
                {
                    currentStrokeFingerIdTouch = curTouch;
                }

                if (curTouch.IsValidForNewGestures)
                {
                    newValidForGestureTouch = curTouch;
                }
            }

            // If the stroke's finger is gone, the last valid-for-new-gestures touch in the list
            // takes over the stroke; otherwise the stroke ends.
            if(currentStrokeFingerIdTouch == null)
            {
                if(newValidForGestureTouch != null)
                {
                    this.strokeFingerId = newValidForGestureTouch.FingerId;
                }
                else
                {
                    this.EnsureStrokeEnded();
                }

                return;
            }


            if(currentStrokeFingerIdTouch != null && newValidForGestureTouch != null)
            {
                // Example: with useStrokeTimer on, a stroke begun 0.05 s ago keeps its finger even
                // while that finger is ending, but at 0.2 s the other valid touch takes over.
                if (currentStrokeFingerIdTouch.IsEndOfGesture)
                {
                    float difference = Time.realtimeSinceStartup - this.strokeTimer;

                    if (this.useStrokeTimer == false || difference > this.STROKE_TIMER_DIFF)
                    {
                        this.strokeFingerId = newValidForGestureTouch.FingerId;
                    }
                }
            }
        }
    }

    protected override void HandleDisabled()
    {
        base.HandleDisabled();

        this.EnsureStrokeEnded();
    }

    private void ProcessDrawingTouch(ScreenTouch zScreenTouch)
    {
        // Converted once here so both the begin and continue paths work in local space.
        Vector3 transformPosition = this.ScreenPositionToTransformPosition(zScreenTouch.ScreenPosition);

        if (this.InStroke == false)
        {
            this.BeginStroke(transformPosition, zScreenTouch.FingerId);
        }
        else
        {
            // A point outside the frame still continues the stroke, tagged CONTINUED_OUT_OF_FRAME.
            bool touchInsideFrame = this.LocalTouchPositionWithinCollider(transformPosition);
            this.ContinueStroke(transformPosition, touchInsideFrame);
        }
    }

    private void BeginStroke(Vector3 zStrokePosition, int zFingerId)
    {
        // Blocking starts before FIRST is sent and is lifted only in EnsureStrokeEnded.
        this.StartBlockingInteraction();
        this.RegisterInteractionThisFrame();

        this.strokeFingerId = zFingerId;
        this.BroadcastFirstStroke(zStrokePosition);
        // Read by the finger-change delay in ManageTouches.
        this.strokeTimer = Time.realtimeSinceStartup;
    }

    private void ContinueStroke(Vector3 zStrokePosition, bool zInsideFrame)
    {
        this.RegisterInteractionThisFrame();

        if (zInsideFrame)
        {
            this.BroadcastContinueStroke(zStrokePosition);
        }
        else
        {
            this.BroadcastContinueOutOfFrameStroke(zStrokePosition);
        }
    }

    /// <summary>
    /// StopBlockingInteraction runs even with no stroke, so it is called on every touch update with
    /// an empty touch list, not only when a stroke ends.
    /// </summary>
    private void EnsureStrokeEnded()
    {
        if (this.InStroke)
        {
            this.strokeFingerId = null;
            this.BroadcastEndStroke();
        }
        
        this.StopBlockingInteraction();
    }

    private Vector3 ScreenPositionToTransformPosition(Vector3 zScreenPosition)
    {
        // Uses Camera.main, so the local position is right only if the main camera renders this
        // view.
        Vector3 worldPosition = Camera.main.ScreenToWorldPoint(zScreenPosition);
        return this.transform.InverseTransformPoint(worldPosition);
    }

    private bool LocalTouchPositionWithinCollider(Vector2 zLocalPosition)
    {
        // Compares only x and y with the box's center plus or minus half its size; example: center
        // (0,0) and size (4,2) accept x in -2..2 and y in -1..1, edges included.
        BoxCollider boxCollider = this.colliderToRestrictTo as BoxCollider;

        float minX = boxCollider.center.x - boxCollider.size.x / 2;
        float maxX = boxCollider.center.x + boxCollider.size.x / 2;
        float minY = boxCollider.center.y - boxCollider.size.y / 2;
        float maxY = boxCollider.center.y + boxCollider.size.y / 2;

        if (zLocalPosition.x < minX)
        {
            return false;
        }
        if (zLocalPosition.x > maxX)
        {
            return false;
        }
        if (zLocalPosition.y < minY)
        {
            return false;
        }
        if (zLocalPosition.y > maxY)
        {
            return false;
        }

        return true;
    }

    private void BroadcastFirstStroke(Vector2 zPosition)
    {
        this.drawActionOccurredEvent.Trigger(new DrawingScreenDrawEventArgs(DrawingScreenDrawEventArgs.eStrokeType.FIRST, zPosition));
    }

    private void BroadcastContinueStroke(Vector2 zPosition)
    {
        this.drawActionOccurredEvent.Trigger(new DrawingScreenDrawEventArgs(DrawingScreenDrawEventArgs.eStrokeType.CONTINUED, zPosition));
    }

    private void BroadcastContinueOutOfFrameStroke(Vector2 zPosition)
    {
        this.drawActionOccurredEvent.Trigger(new DrawingScreenDrawEventArgs(DrawingScreenDrawEventArgs.eStrokeType.CONTINUED_OUT_OF_FRAME, zPosition));
    }

    private void BroadcastEndStroke()
    {
        // END carries no point, so its position is always zero.
        this.drawActionOccurredEvent.Trigger(new DrawingScreenDrawEventArgs(DrawingScreenDrawEventArgs.eStrokeType.END, Vector2.zero));
    }

    private void ClearTexture()
    {
        // Clearing goes through the DrawQuadColourSetter singleton's foreground clear.
        SingletonMonoBehaviour<DrawQuadColourSetter>.Instance.ClearFg();
    }
}
