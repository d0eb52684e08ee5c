/*
 * Tilts this object every frame to follow a flickable image's drag or motion. Update asks
 * CalculateDesiredTilt for a tilt amount and direction from the current mode. The amount is
 * normally 0..1, and the direction is a unit or zero vector. RotateTowardsTilt then turns that
 * into a target rotation and eases toward it. All inputs are read from the linked
 * GuiFlickConfirmImageView's flick state, touch offsets and scaled velocity. The mode can be
 * cycled or set from outside, and enabling or disabling the component snaps the rotation back to
 * identity.
 */
using UnityEngine;

public class FlickableObjectRotationResponseView : MonoBehaviour
{
    /// <summary>
    /// The enum values are implicit and consecutive from 0, which ChangeToNextMode depends on to
    /// wrap around.
    /// </summary>
    public enum eMode
    {
        NONE,
        RELATIVE_TO_TOUCH_START,
        SPEED,
        RELATIVE_TO_CENTRE,
        COMBO
    }

    public eMode CurrentMode
    {
        get
        {
            return currentMode;
        }
    }

    /// <summary>
    /// Copies of the last computed tilt, written at the end of each Update.
    /// </summary>
    private float observeTiltAmount;

    private Vector2 observeTiltDirection;

    [SerializeField]
    private GuiFlickConfirmImageView flickObject;

    [SerializeField]
    private eMode currentMode;
    
    /// <summary>
    /// The largest tilt in degrees, reached when the tilt amount is 1.
    /// </summary>
    [SerializeField]
    private float maxTiltAngle = 10f;

    /// <summary>
    /// The touch distance from the touch start or the centre at which the positional modes reach
    /// full tilt.
    /// </summary>
    [SerializeField]
    private float distanceToProduceMaxTilt = 100f;

    /// <summary>
    /// Speed-based tilt starts at speedToAchieveTilt and reaches full tilt at speedForMaxTilt, so
    /// the gap between them sets how quickly tilt builds.
    /// </summary>
    [SerializeField]
    private float speedToAchieveTilt = 500f;

    [SerializeField]
    private float speedForMaxTilt = 1100f;

    private void OnEnable()
    {
        ClearRotation();
    }

    private void OnDisable()
    {
        ClearRotation();
    }

    /// <summary>
    /// Snaps to identity with no easing, so a re-enabled view never resumes a stale tilt.
    /// </summary>
    private void ClearRotation()
    {
        transform.rotation = Quaternion.identity;
    }

    private void Update()
    {
        Vector2 tiltDirection;
        float tiltAmount;

        // The tilt is recomputed from scratch each frame, and only the rotation carries over
        // between frames through the easing.
        CalculateDesiredTilt(out tiltAmount, out tiltDirection);
        RotateTowardsTilt(tiltAmount, tiltDirection);

        observeTiltAmount = tiltAmount;
        observeTiltDirection = tiltDirection;
    }

    private void CalculateDesiredTilt(out float zTiltAmount, out Vector2 zTiltDirection)
    {
        switch (currentMode)
        {
            case eMode.RELATIVE_TO_CENTRE:
                CalculateTiltRelativeToCentre(out zTiltAmount, out zTiltDirection);
                break;
            case eMode.RELATIVE_TO_TOUCH_START:
                CalculateTiltRelativeToTouchStart(out zTiltAmount, out zTiltDirection);
                break;
            case eMode.SPEED:
                CalculateTiltBasedOnSpeed(out zTiltAmount, out zTiltDirection);
                break;
            case eMode.COMBO:
                CalculateTiltBasedOnCombination(out zTiltAmount, out zTiltDirection);
                break;
            case eMode.NONE:
            default:
                PopulateWithZeroTilt(out zTiltAmount, out zTiltDirection);
                break;
        }
    }

    /// <summary>
    /// Adds the weighted centre tilt and the weighted speed tilt as vectors. For example, with
    /// weights 1 and 1, a centre tilt of 0.5 along (1,0) and a speed tilt of 0.5 along (0,1) give a
    /// magnitude of about 0.71 toward the diagonal. The magnitude can exceed 1, and
    /// CalculateDesiredRotation's Lerp then caps the angle at maxTiltAngle.
    /// </summary>
    private void CalculateTiltBasedOnCombination(out float zTiltAmount, out Vector2 zTiltDirection)
    {
        float centreTiltAmount;
        Vector2 centreTiltDirection;
        CalculateTiltRelativeToCentre(out centreTiltAmount, out centreTiltDirection);
        centreTiltAmount *= SingletonMonoBehaviour<FlickVariableStorage>.Instance.ComboCentreContribution;

        float speedTiltAmount;
        Vector2 speedTiltDirection;
        CalculateTiltBasedOnSpeed(out speedTiltAmount, out speedTiltDirection);
        speedTiltAmount *= SingletonMonoBehaviour<FlickVariableStorage>.Instance.ComboSpeedContribution;

        Vector2 combinedTilt = centreTiltAmount * centreTiltDirection + speedTiltAmount * speedTiltDirection;
        zTiltAmount = combinedTilt.magnitude;
        zTiltDirection = combinedTilt.normalized;
    }

    private void CalculateTiltRelativeToTouchStart(out float zTiltAmount, out Vector2 zTiltDirection)
    {
        if (flickObject.FlickState == GuiFlickConfirmImageView.eFlickState.BEING_DRAGGED)
        {
            // InverseLerp clamps to 0..1. With the default distance of 100, a drag of 50 units
            // gives 0.5 and a drag of 150 gives 1.
            zTiltAmount = Mathf.InverseLerp(0f, distanceToProduceMaxTilt, flickObject.UnconstrainedLastTouchRelativeToTouchStart.magnitude);
            zTiltDirection = flickObject.UnconstrainedLastTouchRelativeToTouchStart.normalized;
        }
        else
        {
            PopulateWithZeroTilt(out zTiltAmount, out zTiltDirection);
        }
    }

    private void PopulateWithZeroTilt(out float zTiltAmount, out Vector2 zTiltDirection)
    {
        zTiltAmount = 0f;
        zTiltDirection = Vector2.zero;
    }

    private void CalculateTiltBasedOnSpeed(out float zTiltAmount, out Vector2 zTiltDirection)
    {
        // Speed tilt also applies while flying away or gone, so the object keeps leaning in its
        // direction of travel after release. Any other state gives no tilt.
        switch (flickObject.FlickState)
        {
            case GuiFlickConfirmImageView.eFlickState.BEING_DRAGGED:
            case GuiFlickConfirmImageView.eFlickState.FLYING_AWAY:
            case GuiFlickConfirmImageView.eFlickState.GONE:
                // With the defaults, a speed of 800 gives (800-500)/(1100-500) = 0.5. Anything at
                // or below 500 gives 0.
                zTiltAmount = Mathf.InverseLerp(speedToAchieveTilt, speedForMaxTilt, flickObject.CurrentScaledVelocity.magnitude);
                zTiltDirection = flickObject.CurrentScaledVelocity.normalized;
                break;
            case GuiFlickConfirmImageView.eFlickState.WAITING_TO_BE_DRAGGED:
            case GuiFlickConfirmImageView.eFlickState.DEACTIVATED:
            default:
                PopulateWithZeroTilt(out zTiltAmount, out zTiltDirection);
                break;
        }
        
    }

    private void CalculateTiltRelativeToCentre(out float zTiltAmount, out Vector2 zTiltDirection)
    {
        // Same as the touch-start mode, but the offset is measured from the object's centre.
        if (flickObject.FlickState == GuiFlickConfirmImageView.eFlickState.BEING_DRAGGED)
        {
            zTiltAmount = Mathf.InverseLerp(0f, distanceToProduceMaxTilt, flickObject.UnconstrainedLastTouchRelativeToCentre.magnitude);
            zTiltDirection = flickObject.UnconstrainedLastTouchRelativeToCentre.normalized;
        }
        else
        {
            PopulateWithZeroTilt(out zTiltAmount, out zTiltDirection);
        }
    }

    private void RotateTowardsTilt(float zTiltAmount, Vector2 zTiltDirection)
    {
        Quaternion desiredTilt = CalculateDesiredRotation(zTiltAmount, zTiltDirection);

        // The blend factor is 15 × deltaTime. At 60 fps it is about 0.25 per frame, and it is
        // clamped to 1 once a frame takes 1/15 s or longer, so slow frames snap straight to the
        // target.
        float lerpAmount = Mathf.Clamp01(0.5f * (Time.deltaTime * 30f));
        transform.rotation = Quaternion.Slerp(transform.rotation, desiredTilt, lerpAmount);
    }

    private Quaternion CalculateDesiredRotation(float zTiltAmount, Vector2 zTiltDirection)
    {
        // An amount of zero returns identity early, which also covers the zero direction that
        // PopulateWithZeroTilt produces.
        if (zTiltAmount <= 0f)
        {
            return Quaternion.identity;
        }

        float rotAmount = Mathf.Lerp(0f, maxTiltAngle, zTiltAmount);
        // The 2D direction becomes (x, y, 0). Crossing it with forward gives the axis (y, -x, 0),
        // so a rightward direction (1,0) rotates about (0,-1,0). An amount of 0.5 with the default
        // maximum gives 5 degrees.
        return Quaternion.AngleAxis(rotAmount, Vector3.Cross(zTiltDirection, Vector3.forward));
    }

    public void ChangeToNextMode()
    {
        int possibleModesLength = System.Enum.GetValues(typeof(eMode)).Length;
        int currentModeInt = (int)currentMode;

        // Wraps modulo the number of enum values, so COMBO (4) advances to NONE (0).
        int incrementedModeInt = (currentModeInt + 1) % possibleModesLength;
        currentMode = (eMode)(incrementedModeInt);
    }

    public void ChangeToMode(eMode zMode)
    {
        currentMode = zMode;
    }
}
