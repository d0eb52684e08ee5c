/*
 * Base for views that read touch input every frame and hand it to a subclass as ScreenTouch
 * records. Update gathers touches from TouchInputSingleton, skips those in unlisted phases, and
 * flags a touch as able to start a gesture only when it has just begun over this object's
 * Collider, or anywhere if there is none. When interaction is not allowed, an empty list is passed
 * instead. The Collider is looked up once in Awake.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class GuiAbstractTouchableElementView : GuiInteractiveElementView
{
    /// <summary>
    /// Snapshot of one touch for one frame; IsEndOfGesture is set only for the Ended phase, not for
    /// Canceled.
    /// </summary>
    [Serializable] protected class ScreenTouch
    {
        private int fingerId;
        private Vector2 screenPosition;
        private bool isValidForNewGestures;
        private bool isEndOfGesture;

        public ScreenTouch( int zFingerId, Vector2 zScreenPosition, bool zIsValidForNewGestures, bool zIsEndOfGesture )
        {
            fingerId = zFingerId;
            screenPosition = zScreenPosition;
            isValidForNewGestures = zIsValidForNewGestures;
            isEndOfGesture = zIsEndOfGesture;
        }

        public int FingerId
        {
            get
            {
                return fingerId;
            }
        }

        public Vector2 ScreenPosition
        {
            get
            {
                return screenPosition;
            }
        }

        public bool IsValidForNewGestures
        {
            get
            {
                return isValidForNewGestures;
            }
        }

        public bool IsEndOfGesture
        {
            get
            {
                return isEndOfGesture;
            }
        }
    }

    /// <summary>
    /// Null when the object has no Collider, in which case every touch position passes
    /// CheckIfMeetsColliderRequirements.
    /// </summary>
    protected Collider colliderToRestrictTo;

    protected abstract void HandleLatestTouches( List<ScreenTouch> zLatestTouches );

    protected GuiAbstractTouchableElementView()
    {
    }

    protected override void Awake()
    {
        base.Awake();

        colliderToRestrictTo = GetComponent<Collider>();
    }

    protected virtual void Update()
    {
        if( !IsInteractionAllowed )
        {
            // An empty list is still delivered, rather than skipping the call, so a subclass
            // holding a gesture sees every finger as lifted and can release it.
            HandleLatestTouches( new List<ScreenTouch>() );
            return;
        }

        List<ScreenTouch> latestTouches = HarvestInputTouches();
        HandleLatestTouches( latestTouches );
    }

    /// <summary>
    /// Subclasses may override this to change where gestures are allowed to begin; it is consulted
    /// for every harvested touch, not only new ones.
    /// </summary>
    protected virtual bool CheckIfMeetsColliderRequirements( Vector3 zTouchScreenPosition )
    {
        return colliderToRestrictTo == null || ScreenPointOverlapsCollider( zTouchScreenPosition, colliderToRestrictTo );
    }

    private List<ScreenTouch> HarvestInputTouches()
    {
        var results = new List<ScreenTouch>();

        foreach( GARVELINTouch touch in TouchInputSingleton.touches )
        {
            if( !TouchIsValid( touch ) )
            {
                continue;
            }

            bool meetsColliderRequirements = CheckIfMeetsColliderRequirements( touch.position );

            // Both conditions are needed: a finger that slides onto the collider after touching
            // down elsewhere never qualifies, and neither does one that began outside it.
            bool isValidForNewGestures = touch.phase == TouchPhase.Began && meetsColliderRequirements;
            bool isEndOfGesture = touch.phase == TouchPhase.Ended;

            results.Add( new ScreenTouch( touch.fingerId, touch.position, isValidForNewGestures, isEndOfGesture ) );
        }

        return results;
    }

    /// <summary>
    /// Touches in phases other than the five listed are not reported at all for that frame.
    /// </summary>
    private static bool TouchIsValid( GARVELINTouch zTouch )
    {
        switch( zTouch.phase )
        {
            case TouchPhase.Began:
            case TouchPhase.Stationary:
            case TouchPhase.Moved:
            case TouchPhase.Ended:
            case TouchPhase.Canceled:
                return true;

            default:
                return false;
        }
    }

    /// <summary>
    /// Casts a ray through the screen point from the UI camera assigned to the collider's layer and
    /// tests only this collider, with no distance limit; a null collider returns false.
    /// </summary>
    protected static bool ScreenPointOverlapsCollider( Vector2 zScreenPoint, Collider zCollider )
    {
        if( zCollider == null )
        {
            return false;
        }

        var colliderCenter = zCollider.bounds.center;
        var colliderExtents = zCollider.bounds.extents;

        colliderCenter = UnityEngine.Camera.main.WorldToScreenPoint( colliderCenter );
        colliderExtents = UnityEngine.Camera.main.WorldToScreenPoint( colliderExtents );

        Camera cameraForCollider = UICamera.FindCameraForLayer( zCollider.gameObject.layer ).cachedCamera;
        Ray rayFromScreenPoint = cameraForCollider.ScreenPointToRay( zScreenPoint );
        RaycastHit hit;
        bool rayHitCollider = zCollider.Raycast( rayFromScreenPoint, out hit, float.PositiveInfinity );

        return rayHitCollider;
    }
}
