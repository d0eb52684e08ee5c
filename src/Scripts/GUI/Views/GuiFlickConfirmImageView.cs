/*
 * Drives a draggable GUI image through a flick state machine on each touch update.
 * HandleLatestTouches records the resting position during the screen's IN transition and ignores
 * movement below a drag threshold. Otherwise the target follows the tracked finger under spring
 * constraints, and on release a kinematic projection decides whether it flies off screen or falls
 * back. Drag velocity is smoothed, and the flight and fall are simulated frame by frame with
 * tuning read from FlickVariableStorage. Sideways offsets, and offsets below the origin, drift
 * back when the image is not being dragged or flying. Listeners hear when a flick will succeed and
 * when it has finished.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuiFlickConfirmImageView : GuiAbstractTouchableElementView
{
	#region fields
	/// <summary>
	/// Smoothing window for drag velocity: with a 0.02 s frame, the averaged velocity moves 20% of
	/// the way toward the latest measured speed.
	/// </summary>
	private const float TIME_FOR_AVERAGED_RECENT_SPEED = 0.1f;
	private WrappedEvent<GuiFlickConfirmImageEventArgs> flickConfirmFinishedEvent = new WrappedEvent<GuiFlickConfirmImageEventArgs>();
	private WrappedEvent flickWillSucceedEvent = new WrappedEvent();
	[SerializeField]
	protected GameObject target;
	[SerializeField] private AnimationCurve constrainedExtensionCurve = AnimationCurve.Linear(0, 0, 1, 1);
	private Vector2 unconstrainedLastTouchRelativeToTouchStart;
	private Vector2 unconstrainedLastTouchRelativeToCentre;
	private eFlickState flickState = eFlickState.WAITING_TO_BE_DRAGGED;
	/// <summary>
	/// Null until captured; OriginalPosition reports zero until then.
	/// </summary>
	protected Vector2? originalPosition;
	[SerializeField]
	private float dragThreshold = 5;
	private Vector2 currentScaledVelocity;
	/// <summary>
	/// Set from the measured drag speed without the device size factor, then carried into the
	/// flight as its starting velocity.
	/// </summary>
	private Vector2 averagedRecentScaledDragVelocity;
	/// <summary>
	/// Reset by the FlickState setter on a change of state and advanced each touch update; it paces
	/// the flight's speed ramp.
	/// </summary>
	private float stateTimer;
	/// <summary>
	/// False until the grab offset from the target centre has been recorded for the current drag.
	/// </summary>
	private bool firstTouchPassed;
	private bool canMove;
	/// <summary>
	/// Finger offset from the target centre at the moment of grabbing, so the image keeps that
	/// offset instead of jumping to centre under the finger.
	/// </summary>
	private Vector2 touchStartPosRelativeToCentre;
	protected ScreenTouch currentTouch;
	private UIWidget targetWidgetCache;
	private const float DRIFT_RETURN_TIME = 0.5f;
	/// <summary>
	/// Combined with the camera z to build the depth passed to ScreenToWorldPoint.
	/// </summary>
	private const float GUI_CAMERA_Z_POS_RELATIVE_TO_WORLD = -0.3125f;
	#endregion

	#region properties
	public IListenableEvent<GuiFlickConfirmImageEventArgs> FlickConfirmFinishedEvent
	{
		get
		{
			return flickConfirmFinishedEvent;
		}
	}
	
	public IListenableEvent FlickWillSucceedEvent
	{
		get
		{
			return flickWillSucceedEvent;
		}
	}

	public eFlickState FlickState
	{
		get
		{
			return flickState;
		}
		// The timer restarts only on a real change, so reassigning the same state leaves it
		// running.
		set
		{
			if (flickState != value)
			{
				stateTimer = 0;
				flickState = value;
			}
		}
	}
	
	public Vector2 OriginalPosition
	{
		get
		{
			return originalPosition.HasValue ? originalPosition.Value : Vector2.zero;
		}
	}

	/// <summary>
	/// Falls back to this component's own GameObject and stores it, so later reads skip the null
	/// check.
	/// </summary>
	public GameObject Target
	{
		get
		{
			if(target == null)
			{
				return target = gameObject;
			}
			return target;
		}
	}

	public float FlickStateTime
	{
		get
		{
			return stateTimer;
		}
	}

	/// <summary>
	/// Looked up once on the target and cached.
	/// </summary>
	public UIWidget TargetWidget
	{
		get
		{
			if (targetWidgetCache == null)
			{
				targetWidgetCache = Target.GetComponent<UIWidget>();
			}
			return targetWidgetCache;
		}
	}
	
	public Vector2 UnconstrainedLastTouchRelativeToTouchStart
	{
		get
		{
			return unconstrainedLastTouchRelativeToTouchStart;
		}
	}
	
	public Vector2 UnconstrainedLastTouchRelativeToCentre
	{
		get
		{
			return unconstrainedLastTouchRelativeToCentre;
		}
	}

	public Vector2 CurrentScaledVelocity
	{
		get
		{
			return currentScaledVelocity;
		}
		set
		{
			currentScaledVelocity = value;
		}
	}
	#endregion

	#region methods

	/// <summary>
	/// The position is restored before the stored origin is cleared, because clearing it first
	/// would leave nothing to restore; the origin is captured again on the next IN transition.
	/// </summary>
	public void Reset()
	{
		FlickState = eFlickState.WAITING_TO_BE_DRAGGED;
		ResetToOriginalPosition();
		originalPosition = null;
	}

	public void ResetToOriginalPosition()
	{
		if (originalPosition != null)
		{
			target.transform.localPosition = originalPosition.Value;
		}
	}

	public void SetOriginalPosition()
	{
		originalPosition = Target.transform.localPosition;
	}

	public void Deactivate()
	{
		FlickState = eFlickState.DEACTIVATED;
	}

	public bool IsFlickComplete()
	{
		switch (flickState)
		{
			case eFlickState.GONE:
				return true;
		}
		return false;
	}

	/// <summary>
	/// A waiting image still counts as moving while it is drifting back to its origin.
	/// </summary>
	public bool IsMoving()
	{
		switch (flickState)
		{
			case eFlickState.GONE:
			case eFlickState.DEACTIVATED:
				return false;

			case eFlickState.WAITING_TO_BE_DRAGGED:
				return !IsTargetAtOriginPosition();

			case eFlickState.BEING_DRAGGED:
			case eFlickState.FLYING_AWAY:
			case eFlickState.FALLING_BACK_DOWN:
				return true;

			default:
				return false;
		}
	}

	/// <summary>
	/// The next position update records a new grab offset from wherever the finger is then.
	/// </summary>
	public void ForceTouchReanchor()
	{
		firstTouchPassed = false;
	}

	public virtual bool CanMove()
	{
		return canMove;
	}

	protected override void HandleLatestTouches(List<ScreenTouch> zLatestTouches)
	{
		stateTimer += Time.deltaTime;

		// The original position is taken once, on the first update in the IN phase, and is kept
		// until Reset clears it.
		TransitioningGuiScreenState currentScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as TransitioningGuiScreenState;
		
		if( currentScreenState.TransitionPhase == eTransitionPhase.IN )
		{
			if( originalPosition == null )
			{
				SetOriginalPosition ();
			}
		}
		
		// GONE and DEACTIVATED skip everything below, drift included.
		if (!CanBeTouchedInState(FlickState))
		{
			return;
		}

		// The call has side effects: a BEING_DRAGGED image may be switched here to flying, falling
		// or waiting. A flight is turned into a fall by writing the field directly, so the state
		// timer is not reset.
		if (!IsInteractionAllowed && CheckIfShouldBeMovingByItself())
		{
			switch (flickState)
			{
				case eFlickState.FLYING_AWAY:
					flickState = eFlickState.FALLING_BACK_DOWN;
					break;
			}
		}
		
		// Returning here while the finger is still inside the drag threshold also skips the drift
		// back.
		if (!MovementIsADrag(zLatestTouches))
		{
			return;
		}

		List<ScreenTouch> relevantTouches = DetermineAndUpdateTouches(zLatestTouches);
		// The flick is resolved when there is no tracked touch (a release) or when the image is
		// already moving by itself; in that case the grab anchor and movement permission are
		// dropped.
		if (relevantTouches.Count < 1  || FlickState == eFlickState.FLYING_AWAY || FlickState == eFlickState.FALLING_BACK_DOWN)
		{
			firstTouchPassed = false;
			canMove = false;

			{
				// For a released drag, this call is where the fly, fall or wait decision is made.
				if (CheckIfShouldBeMovingByItself())
				{
					UpdateImageMovingByItself();
				}
				else if (IsTargetAtOriginPosition())
				{
					FlickState = eFlickState.WAITING_TO_BE_DRAGGED;
				}
			}
		}

		// The drift runs last, after any state change made above.
		if (CheckIfShouldDriftBackInX())
		{
			DriftTargetTowardsOriginalX();
		}

		if (CheckIfShouldDriftBackInY())
		{
			DriftTargetTowardsOriginalY();
		}
	}

	/// <summary>
	/// Returns false only while a stored touch sits within dragThreshold of the first latest touch.
	/// For example, with a threshold of 5, a distance of 3 returns false and a distance of 7
	/// enables movement. An empty list returns true so that release handling goes on.
	/// </summary>
	private bool MovementIsADrag(List<ScreenTouch> zLatestTouches)
	{
		if (zLatestTouches.Count > 0)
		{
			if (currentTouch == null)
			{
				// There is no break, so when several touches are valid the last one is kept.
				foreach (ScreenTouch touch in zLatestTouches)
				{
					if (touch.IsValidForNewGestures)
					{
						currentTouch = touch;
						canMove = false;
					}
				}
			}

			if (currentTouch != null)
			{

				float dist = Vector2.Distance(currentTouch.ScreenPosition, zLatestTouches[0].ScreenPosition);
				if (dist < dragThreshold)
				{
					return false;
				}
				else
				{
					canMove = true;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Follows the stored finger by FingerId. If that finger has gone, the stored touch is cleared
	/// and an empty list comes back, which the caller treats as a release.
	/// </summary>
	private List<ScreenTouch> DetermineAndUpdateTouches(List<ScreenTouch> zLatestTouches)
	{
		List<ScreenTouch> validTouches = new List<ScreenTouch>();


		if (currentTouch != null)
		{
			int index = zLatestTouches.FindIndex(x => x.FingerId == currentTouch.FingerId);
			if (index >= 0)
			{
				ScreenTouch touch = zLatestTouches[index];
				validTouches.Add(touch);

				if (CanMove())
				{
					UpdatePositionFromTouches(touch.ScreenPosition, touch.IsEndOfGesture);
				}
			}
			else
			{
				currentTouch = null;
			}
		}
		else
		{
			// With no stored touch, touches are collected until one can move the image; that one
			// drives the position, and the loop stops.
			foreach (ScreenTouch touch in zLatestTouches)
			{
				if (touch.IsValidForNewGestures)
				{
					currentTouch = touch;
					canMove = true;
				}
				validTouches.Add(touch);

				if (CanMove())
				{
					UpdatePositionFromTouches(touch.ScreenPosition, touch.IsEndOfGesture);
					break;
				}
			}
		}
		return validTouches;
	}

	/// <summary>
	/// Works in the local space of the target's parent. For example, a finger first at (110, 50)
	/// over a target at (100, 40) gives an anchor offset of (10, 10). A later finger at (130, 90)
	/// then puts the unconstrained position at (120, 80) before spring limits apply.
	/// </summary>
	private void UpdatePositionFromTouches(Vector2 zScreenPosition, bool zIsDefinitelyFinalTouchInAGesture)
	{
		Vector2 touchedPosition = ScreenToParentPixelsPerspective(zScreenPosition, Target.transform);

		Vector2 unconstrainedLastTouchRelativeToCentreTemp = touchedPosition - (Vector2)Target.transform.localPosition;
		unconstrainedLastTouchRelativeToCentre = unconstrainedLastTouchRelativeToCentreTemp;
		if (!firstTouchPassed)
		{
			touchStartPosRelativeToCentre = unconstrainedLastTouchRelativeToCentreTemp;
			firstTouchPassed = true;
		}
		
		Vector2 unconstrainedLastTouchRelativeToTouchStartTemp = unconstrainedLastTouchRelativeToCentreTemp - touchStartPosRelativeToCentre;
		unconstrainedLastTouchRelativeToTouchStart = unconstrainedLastTouchRelativeToTouchStartTemp;

		Vector2 objectNewPosition = touchedPosition - touchStartPosRelativeToCentre;
		objectNewPosition = ApplySpringConstraintsToNewObjectPosition(objectNewPosition, OriginalPosition);

		if (!IsHorizontalMovementAllowed())
		{
			objectNewPosition.x = OriginalPosition.x;
		}
		// Velocity is measured against the previous frame's position, over this frame's delta
		// time.
		float elapsedTime = Time.deltaTime;
		Vector2 currentSpeed = MeasureVelocity(Target.transform.localPosition, objectNewPosition, elapsedTime);
		float deviceSizeMult = DeviceSizeSpeedMult();
		currentScaledVelocity = currentSpeed * deviceSizeMult;
		bool wasLastFrameHalt = false;

		// On the gesture's final frame a zero speed would wipe out the averaged velocity. Instead,
		// the image is pushed up by the averaged y speed and the average is kept for the flick
		// decision.
		if (zIsDefinitelyFinalTouchInAGesture && currentSpeed.magnitude == 0 && averagedRecentScaledDragVelocity.y > FlickVariableStorage.Instance.MinFlickSpeed)
		{
			objectNewPosition = Target.transform.localPosition + new Vector3(0, averagedRecentScaledDragVelocity.y * elapsedTime);
			wasLastFrameHalt = true;

			Debug.Log("last frame halt detected, projecting by avg speed, which is " + averagedRecentScaledDragVelocity);
		}



		if (!wasLastFrameHalt)
		{
			// Frames as long as the window, or the first frame of a drag, take the raw speed
			// outright; shorter frames blend toward it in proportion.
			if (elapsedTime >= TIME_FOR_AVERAGED_RECENT_SPEED || FlickState != eFlickState.BEING_DRAGGED)
			{
				averagedRecentScaledDragVelocity = currentSpeed;
			}
			else
			{
				float lerpTime = elapsedTime / TIME_FOR_AVERAGED_RECENT_SPEED;
				averagedRecentScaledDragVelocity = Vector2.Lerp(averagedRecentScaledDragVelocity, currentSpeed, lerpTime);
			}

			// Tiny residual speeds are snapped to zero.
			if( averagedRecentScaledDragVelocity.magnitude <= 0.01f )
			{
				averagedRecentScaledDragVelocity = Vector2.zero;
			}
		}

		Target.transform.localPosition = objectNewPosition;
		FlickState = eFlickState.BEING_DRAGGED;
	}

	private void UpdateImageMovingByItself()
	{
		switch (flickState)
		{
			case eFlickState.FALLING_BACK_DOWN:
				FallingDownFlickUpdate();
				break;
			case eFlickState.FLYING_AWAY:
				FlyingAwayFlickUpdate();
				break;
		}
	}

	/// <summary>
	/// Each frame adds Acceleration times delta time to the y velocity and drops any x velocity, so
	/// the fall comes down only when Acceleration is negative.
	/// </summary>
	private void FallingDownFlickUpdate()
	{
		//if our parent has its scroll bounced back to 0 it causes the card to pop to 0 to its location and adjust its speed, so we're fixing that here if we're inside of the y values
		if (Target.transform.localPosition.y > FlickVariableStorage.Instance.OffScreenYPos && currentScaledVelocity.y > 0)
		{
			currentScaledVelocity.y = 0;
		}

		float verticalAcceleration = Time.deltaTime*(FlickVariableStorage.Instance.Acceleration);
		currentScaledVelocity = new Vector2(0, currentScaledVelocity.y + verticalAcceleration);
		Vector2 currentDisplacement = Time.deltaTime * currentScaledVelocity;

		Vector2 objPos = (Vector2) Target.transform.localPosition + currentDisplacement;
		
		// The fall lands only while moving down: the image is clamped at the origin's y and
		// returns to waiting.
		if (currentDisplacement.y < 0)
		{
			if (objPos.y < OriginalPosition.y)
			{
				objPos.y = OriginalPosition.y;
				FlickState = eFlickState.WAITING_TO_BE_DRAGGED;
			}
		}
		Target.transform.localPosition = objPos;
	}

	/// <summary>
	/// The lerp weight grows with time spent in the state, and Mathf.Lerp clamps it at 1, so speed
	/// reaches MaxSpeed once LerpDuration has passed. Each frame lerps from the already updated
	/// speed, so the approach runs ahead of a linear one. For example, halfway through LerpDuration
	/// the speed closes half its remaining gap that frame.
	/// </summary>
	protected void FlyingAwayFlickUpdate()
	{
		float lerpWeight = (stateTimer)/FlickVariableStorage.Instance.LerpDuration;

		float newSpeed = Mathf.Lerp(currentScaledVelocity.y, FlickVariableStorage.Instance.MaxSpeed, lerpWeight);
		currentScaledVelocity.y = newSpeed;
		Vector2 currentDisplacement = Time.deltaTime * currentScaledVelocity;
		Vector3 objPos = Target.transform.localPosition + (Vector3)currentDisplacement;

		// A flight that turns downward becomes a fall.
		if (currentDisplacement.y < 0)
		{
			FlickState = eFlickState.FALLING_BACK_DOWN;
		}
		Target.transform.localPosition = objPos;
		// The position is applied before this check, so the frame that crosses OffScreenYPos still
		// moves the image. Test mode keeps it flying without finishing.
		if (objPos.y > FlickVariableStorage.Instance.OffScreenYPos && !FlickVariableStorage.Instance.IsTestingFlick)
		{
			FlickState = eFlickState.GONE;
			if(FlickVariableStorage.Instance.ShouldSendEvent)
			{
				flickConfirmFinishedEvent.Trigger(new GuiFlickConfirmImageEventArgs());
			}
		}
	}
	
	/// <summary>
	/// For BEING_DRAGGED away from the origin, the method settles the released drag and returns
	/// true even when the result is waiting. UpdateImageMovingByItself then does nothing for that
	/// state.
	/// </summary>
	private bool CheckIfShouldBeMovingByItself()
	{
		switch (flickState)
		{
			case eFlickState.FLYING_AWAY:
			case eFlickState.FALLING_BACK_DOWN:
				return true;

			case eFlickState.GONE:
			case eFlickState.DEACTIVATED:
				return false;

			case eFlickState.WAITING_TO_BE_DRAGGED:
				return false;

			case eFlickState.BEING_DRAGGED:
				if (!IsTargetAtOriginPosition())
				{
					// Widget height in the target's local units, scaled by the target's y scale.
					float height = TargetWidget.height*Target.transform.localScale.y;
                    bool canFlick =  CalculateCanFlick(averagedRecentScaledDragVelocity.y, Target.transform.localPosition.y, OriginalPosition.y, height); 		
					if (canFlick)
					{
						FlickState = eFlickState.FLYING_AWAY;
						// The flight starts from the smoothed drag velocity; the average is then
						// cleared so it does not carry over into the next drag.
						currentScaledVelocity = averagedRecentScaledDragVelocity;

						averagedRecentScaledDragVelocity = Vector2.zero;

						flickWillSucceedEvent.Trigger();
					}
					else
					{
						// At or below the origin it simply waits, and drift handles any offset;
						// above the origin it falls.
						if (Target.transform.localPosition.y <= OriginalPosition.y)
						{
							FlickState = eFlickState.WAITING_TO_BE_DRAGGED;
						}
						else
						{
							FlickState = eFlickState.FALLING_BACK_DOWN;
							averagedRecentScaledDragVelocity = Vector2.zero;
						}
					}
					return true;
				}
				return false;
			
			default:
				return false;
		}
	}

	private Vector2 MeasureVelocity(Vector2 zPreviousPos, Vector2 zNewPos, float zDeltaTime)
	{
		Vector2 newSpeed = (zNewPos - zPreviousPos)/zDeltaTime;
		return newSpeed;
	}

	/// <summary>
	/// Physical screen height in inches divided by 5. For example, 1920 px at 480 dpi is 4 inches,
	/// giving a factor of 0.8.
	/// </summary>
	private float DeviceSizeSpeedMult()
	{
		if (!FlickVariableStorage.Instance.TurnOffScreenSizeMult)
		{
			float screenHeight = Screen.height/Screen.dpi;
			float environmentHeight = 5.00f;
			return screenHeight/environmentHeight;
		}
		else
		{
			return 1;
		}
	}

	/// <summary>
	/// Predicts the height at which the released image stops rising: with a negative Acceleration,
	/// the offset v²/(2|a|) is the extra rise. For example, with Acceleration −2000, speed 1000 and
	/// y 100, the offset is 250 and the predicted stop is 350. That exceeds a threshold of 200 plus
	/// an origin of 0, so the image flicks if 1000 is at least MinFlickSpeed.
	/// </summary>
	private static bool CalculateCanFlick(float zInitialVerticalSpeed, float zPositionY, float zOriginalPositionY, float zObjectHeight)
	{
		float initialVerticalSpeed = zInitialVerticalSpeed;
		float initialSpeedSquared = Mathf.Pow(initialVerticalSpeed, 2);
		float accelerationTimes2 = FlickVariableStorage.Instance.Acceleration*2;
		float offset = -(initialSpeedSquared/accelerationTimes2);
		float objectYTopPosition = zPositionY;
		float finalObjectVerticalPosition = objectYTopPosition + offset;

		float flickPositionThreshold = FlickVariableStorage.Instance.FlickPositionThreshold;
		// For example, a 400-unit-tall object against a configured height of 200 doubles the
		// threshold.
		if (FlickVariableStorage.Instance.ShouldScaleFPTWithHeight)
		{
			flickPositionThreshold *= zObjectHeight/ FlickVariableStorage.Instance.HeightFPTConfiguredAt;
		}

		float combinedThreshold = flickPositionThreshold + zOriginalPositionY;

		float absolutePositionThreshold = FlickVariableStorage.Instance.AbsoluteFlickPositionThreshold;
		if (initialVerticalSpeed >= FlickVariableStorage.Instance.MinFlickSpeed && finalObjectVerticalPosition > combinedThreshold)
		{
			return true;
		}
		// Past the absolute threshold the image flicks whatever its speed.
		if (finalObjectVerticalPosition > absolutePositionThreshold)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Below the origin, the whole offset vector is shortened along its own direction. At or above
	/// the origin, only x is limited and y passes through freely.
	/// </summary>
	private Vector2 ApplySpringConstraintsToNewObjectPosition(Vector2 zNewPosition, Vector2 zOriginalPosition)
	{
		float maxBottomExtensionPercentage = FlickVariableStorage.Instance.BottomCompressionFactor;
		if (zNewPosition.y < zOriginalPosition.y)
		{
			Vector2 unconstrainedExtension = zNewPosition - zOriginalPosition;
			// A raw extension of BottomThreshold reaches the maximum of BottomThreshold times
			// BottomCompressionFactor. For example, with 100 and 0.3 and a linear curve, a 50-unit
			// drag below the origin becomes 15.
			float actualExtension = CalculateConstrainedExtension(unconstrainedExtension.magnitude,
				FlickVariableStorage.Instance.BottomThreshold * maxBottomExtensionPercentage,
				FlickVariableStorage.Instance.BottomThreshold, constrainedExtensionCurve);
			Vector2 constrainedExtension = unconstrainedExtension.normalized*actualExtension;
			return zOriginalPosition + constrainedExtension;
		}

		float unconstrainedExtensionX = zNewPosition.x - zOriginalPosition.x;
		float actualExtensionX = CalculateConstrainedExtension(Mathf.Abs(unconstrainedExtensionX),
			FlickVariableStorage.Instance.BottomThreshold * maxBottomExtensionPercentage,
			FlickVariableStorage.Instance.BottomThreshold, constrainedExtensionCurve);
		float constrainedXExtension = zOriginalPosition.x + Mathf.Sign(unconstrainedExtensionX)*actualExtensionX;


		return new Vector2(constrainedXExtension, zNewPosition.y);
	}

	private static float CalculateConstrainedExtension(float zUnconstrainedExtension, float zMaxConstrainedExtension, float zUnconstrainedExtensionToReachMaxConstrained, AnimationCurve zCurve)
	{
		// InverseLerp clamps to 0..1, so the curve is only ever evaluated on that range, and the
		// result never exceeds the maximum when the curve stays within 0..1.
		float extensionPercentage = Mathf.InverseLerp(0, zUnconstrainedExtensionToReachMaxConstrained, zUnconstrainedExtension);
		return zCurve.Evaluate(extensionPercentage) * zMaxConstrainedExtension;
	}

	/// <summary>
	/// Uses an exact float match on x and y only; z is ignored.
	/// </summary>
	public bool IsTargetAtOriginPosition()
	{
		Vector3 targetLocalPos = Target.transform.localPosition;
		return (targetLocalPos.x == OriginalPosition.x) && (targetLocalPos.y == OriginalPosition.y);
	}

	private static bool CanBeTouchedInState(eFlickState zState)
	{
		switch (zState)
		{
			case eFlickState.WAITING_TO_BE_DRAGGED:
			case eFlickState.BEING_DRAGGED:
			case eFlickState.FLYING_AWAY:
			case eFlickState.FALLING_BACK_DOWN:
				return true;
			case eFlickState.GONE:
			case eFlickState.DEACTIVATED:
			default:
				return false;
		}
	}

	/// <summary>
	/// Any sideways offset drifts back unless the image is being dragged or flying.
	/// </summary>
	private bool CheckIfShouldDriftBackInX()
	{
		if (Target.transform.localPosition.x == OriginalPosition.x)
		{
			return false;
		}

		switch (FlickState)
		{
			case eFlickState.BEING_DRAGGED:
			case eFlickState.FLYING_AWAY:
				return false;

			default:
				return true;
		}
	}

	/// <summary>
	/// Only offsets below the origin drift in y; positions above it are left to the fall and flight
	/// logic.
	/// </summary>
	private bool CheckIfShouldDriftBackInY()
	{
		if (Target.transform.localPosition.y >= OriginalPosition.y)
		{
			return false;
		}

		switch (FlickState)
		{
			case eFlickState.BEING_DRAGGED:
			case eFlickState.FLYING_AWAY:
				return false;

			default:
				return true;
		}
	}

	/// <summary>
	/// The signed base speed equals the spring's maximum extension. It is passed with
	/// DRIFT_RETURN_TIME to MoreMathf to get the next x.
	/// </summary>
	private void DriftTargetTowardsOriginalX()
	{
		float baseDriftVelocity = FlickVariableStorage.Instance.BottomThreshold*
		                          FlickVariableStorage.Instance.BottomCompressionFactor;
		Vector3 targetLocalPos = Target.transform.localPosition;
		float driftVelocity = Mathf.Sign(targetLocalPos.x - OriginalPosition.x) * baseDriftVelocity;

		float newX = MoreMathf.GetNextValueOnTimedRepeatedLerpCurve(Time.deltaTime, driftVelocity, OriginalPosition.x,
			targetLocalPos.x, DRIFT_RETURN_TIME);
		targetLocalPos.x = newX;
		Target.transform.localPosition = targetLocalPos;
	}

	private void DriftTargetTowardsOriginalY()
	{
		float baseDriftVelocity = FlickVariableStorage.Instance.BottomThreshold*
			FlickVariableStorage.Instance.BottomCompressionFactor;
		Vector3 targetLocalPos = Target.transform.localPosition;
		float driftVelocity = Mathf.Sign(targetLocalPos.y - OriginalPosition.y) * baseDriftVelocity;
		
		float newY = MoreMathf.GetNextValueOnTimedRepeatedLerpCurve(Time.deltaTime, driftVelocity, OriginalPosition.y,
			targetLocalPos.y, DRIFT_RETURN_TIME);
		targetLocalPos.y = newY;
		Target.transform.localPosition = targetLocalPos;
	}

	private static bool IsHorizontalMovementAllowed()
	{
		return true;
	}

	/// <summary>
	/// Converts a screen point into the local space of relativeTo's parent, or of relativeTo itself
	/// when it has no parent. The screen depth passed is zero, and a null camera returns the input
	/// unchanged.
	/// </summary>
	private static Vector2 ScreenToParentPixelsWithSpecificCamera(Vector2 pos, Transform relativeTo, Camera cameraToUse)
	{
		if (relativeTo.parent != null)
		{
			relativeTo = relativeTo.parent;
		}
		if (cameraToUse == null)
		{
			Debug.LogWarning("Null camera supplied");
			return pos;
		}

		Vector3 worldPos = cameraToUse.ScreenToWorldPoint(pos);
		#pragma warning disable 109
		return relativeTo != null ? relativeTo.InverseTransformPoint(worldPos) : worldPos;
		#pragma warning restore 109
	}

	/// <summary>
	/// The camera is chosen by the target's own layer, read before relativeTo moves to the parent.
	/// </summary>
	protected static Vector2 ScreenToParentPixelsPerspective(Vector2 pos, Transform relativeTo)
	{
		int layer = relativeTo.gameObject.layer;
		if (relativeTo.parent != null)
		{
			relativeTo = relativeTo.parent;
		}

		Camera theCamera = NGUITools.FindCameraForLayer(layer);

		if (theCamera == null)
		{
			Debug.LogWarning("No camera found for layer " + layer);
			return pos;
		}
		
		// Screen z is a distance from the camera, so for a camera facing along +z the world point
		// lies on the plane z = GUI_CAMERA_Z_POS_RELATIVE_TO_WORLD.
		Vector3 nguiPosition = new Vector3(pos.x, pos.y, GUI_CAMERA_Z_POS_RELATIVE_TO_WORLD - theCamera.transform.position.z);
		
		Vector3 worldPos = theCamera.ScreenToWorldPoint(nguiPosition);
		#pragma warning disable 109
		return relativeTo != null ? relativeTo.InverseTransformPoint(worldPos) : worldPos;
		#pragma warning restore 109
	}

	#endregion
	#region inner classes and enums
	/// <summary>
	/// A drag moves WAITING to BEING_DRAGGED. Release leads to FLYING_AWAY, FALLING_BACK_DOWN or
	/// back to WAITING. A flight ends in GONE or a fall, and a fall lands in WAITING. Reset returns
	/// to WAITING from any state, and DEACTIVATED is set only by Deactivate.
	/// </summary>
	public enum eFlickState
	{
		WAITING_TO_BE_DRAGGED,
		BEING_DRAGGED, //represents both in drag anim and if the player is touching.
		FLYING_AWAY,
		FALLING_BACK_DOWN,
		GONE,
		DEACTIVATED	//no longer considered when new input is recieved
	}
	#endregion
}
