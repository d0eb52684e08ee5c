/*
 * Tweens colour, scale and position of configured targets toward pressed or normal values when the
 * button is pressed or released. Awake records each target's normal values and finds a sibling
 * button view whose permission also gates interaction. A press or release sets a start state, and
 * Update then runs the tween over later frames until every target has reached its end. OnEnable
 * cancels any tween and snaps targets back to their recorded normal values.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

public class GuiInteractionButtonView : GuiAbstractButtonView
{	
	/// <summary>
	/// Per-target settings. Only the properties whose flag is set are recorded, tweened and
	/// restored.
	/// </summary>
	[System.Serializable]
	public class TweenTarget
	{
		[SerializeField]
		public GameObject targetObject;
		[SerializeField]
		public float duration = 0.1f;

		[SerializeField]
		public bool uniqueDuration = false;

		[SerializeField]
		public bool colour = false;
		[SerializeField]
		public bool scale = false;
		[SerializeField]
		public bool position = false;
		
		[SerializeField]
		public Color pressedColour = new Color();
		[SerializeField]
		public Vector3 pressedScale = Vector3.zero;
		[SerializeField]
		public Vector3 pressedPosition = Vector3.zero;
		
		/// <summary>
		/// These hidden fields are filled in Awake from the target's state at that time, and
		/// OnEnable restores them.
		/// </summary>
		[HideInInspector]
		public UIWidget targetWidget;
		[HideInInspector]
		public Color normalColour;
		[HideInInspector]
		public Vector3 normalScale;
		[HideInInspector]
		public Vector3 normalPosition;
		
		/// <summary>
		/// This is elapsed time divided by duration and is left unclamped, so it can exceed 1.
		/// </summary>
		[HideInInspector]
		public float totalTransitionTime;		
	}
	
	private enum eState
	{
		START_TRANSITION,
		IN_TRANSITION,
		STOP_TRANSITION,
	}
	
	private enum eInteractionType
	{
		RELEASED,
		PRESSED,
	}
	
	private GuiAbstractButtonView siblingButtonView;
	
	[SerializeField]
	public List<TweenTarget> tweenTargets = new List<TweenTarget>();
	
	[SerializeField]
	public float overallTransition = 0.0f;
	private eInteractionType interaction;
	
	private eState transitionState = eState.STOP_TRANSITION;
	private float transitioned;
	
	/// <summary>
	/// The flag is static, so once any instance's Awake has run, OnEnable restores normal values
	/// for every instance.
	/// </summary>
	private static bool awake = false;
	
	public override bool IsInteractionAllowed
	{
		get
		{
			// Both this view and its sibling, if present, must allow interaction.
			return base.IsInteractionAllowed && (siblingButtonView == null || siblingButtonView.IsInteractionAllowed);
		}
	}
	
	protected override void HandleButtonPressed()
	{
		base.HandleButtonPressed();
		
		ActivateLerp(eInteractionType.PRESSED);
	}
	
	protected override void HandleButtonReleased()
	{
		base.HandleButtonReleased();
		
		ActivateLerp(eInteractionType.RELEASED);
	}
	
	void ActivateLerp(eInteractionType zInteraction)
	{
		interaction = zInteraction;
		// A new press or release restarts the tween from the targets' current values, even
		// mid-transition.
		transitionState = eState.START_TRANSITION;
	}
	
	// Update is called once per frame
	protected override void Update ()
	{
		base.Update();
		
		switch (transitionState)
		{
		// The start frame only resets the timer, so the first visible change comes on the next
		// frame.
		case eState.START_TRANSITION:
			transitionState = eState.IN_TRANSITION;
			transitioned = 0;
			break;
		case eState.IN_TRANSITION:
			transitioned += Time.deltaTime;
			
			bool shouldTransition = false;
			foreach (TweenTarget target in tweenTargets)
			{
				// For example, with a duration of 0.1 and 0.05 seconds elapsed, the time is 0.5.
				// Each step lerps from the current value rather than the start value, so the
				// motion eases in, and it lands exactly on the end value once the clamped time
				// reaches 1.
				target.totalTransitionTime = transitioned / target.duration;
				float currentTransitionTime = Mathf.Clamp01(target.totalTransitionTime);

				if (target.colour)
				{
					LerpColour(target, currentTransitionTime);
				}
				if (target.scale)
				{
					LerpScale(target, currentTransitionTime);
				}
				if (target.position)
				{
					LerpPosition(target, currentTransitionTime);
				}
				
				// The tween keeps running while any target is unfinished. With no targets, it
				// stops on the first transition frame.
				if (currentTransitionTime < 1.0f)
				{
					shouldTransition = true;
				}
			}
			if(!shouldTransition)
			{
				transitionState = eState.STOP_TRANSITION;
			}
			break;
		case eState.STOP_TRANSITION:
				break;
		}
	}
	
	void LerpColour(TweenTarget zTarget, float zTotalTime)
	{
		// This relies on targetWidget from Awake, which is only set when the target has a
		// UIWidget.
		Color currentColour = zTarget.targetWidget.color;
		Color interactionColour = GetColour(interaction, zTarget);
		zTarget.targetWidget.color = Color.Lerp(currentColour, interactionColour, zTotalTime);
	}
	
	void LerpScale(TweenTarget zTarget, float zTotalTime)
	{
		Vector3 currentScale = zTarget.targetObject.transform.localScale;
		Vector3 interactionScale = GetScale(interaction, zTarget);
		zTarget.targetObject.transform.localScale = Vector3.Lerp(currentScale, interactionScale, zTotalTime);
	}
	
	void LerpPosition(TweenTarget zTarget, float zTotalTime)
	{
		Vector3 currentPosition = zTarget.targetObject.transform.localPosition;
		Vector3 interactionPosition = GetPosition(interaction, zTarget);
		zTarget.targetObject.transform.localPosition = Vector3.Lerp(currentPosition, interactionPosition, zTotalTime);
	}
	
	Color GetColour(eInteractionType zType, TweenTarget zTarget)
	{	
		switch (zType)
		{
		case eInteractionType.RELEASED:
				return zTarget.normalColour;
		case eInteractionType.PRESSED:
				return zTarget.pressedColour;
		}
		// This is a fallback for enum values not handled above. Neither GetScale nor GetPosition
		// uses its fallback for the two defined values.
		return Color.white;
	}
	
	Vector3 GetScale(eInteractionType zType, TweenTarget zTarget)
	{	
		switch (zType)
		{
		case eInteractionType.RELEASED:
				return zTarget.normalScale;
		case eInteractionType.PRESSED:
				return zTarget.pressedScale;
		}
		return Vector3.zero;
	}
	
	Vector3 GetPosition(eInteractionType zType, TweenTarget zTarget)
	{	
		switch (zType)
		{
		case eInteractionType.RELEASED:
				return zTarget.normalPosition;
		case eInteractionType.PRESSED:
				return zTarget.pressedPosition;
		}
		return Vector3.zero;
	}
	
	void OnEnable()
	{
		// Cancelling here stops a tween left over from before disabling from resuming.
		transitionState = eState.STOP_TRANSITION;
		
		if (awake)
		{
			foreach (TweenTarget target in tweenTargets)
			{
				if (target.colour)
				{
					target.targetWidget.color = target.normalColour;
				}
				if (target.scale)
				{
					target.targetObject.transform.localScale = target.normalScale;
				}
				if (target.position)
				{
					target.targetObject.transform.localPosition = target.normalPosition;
				}
			}
		}
	}
	
	protected override void Awake ()
	{
		base.Awake();
		
		foreach (TweenTarget target in tweenTargets)
		{
			if (target.colour)
			{
				target.targetWidget = target.targetObject.GetComponent<UIWidget>();
				if (target.targetWidget != null)
				{
					target.normalColour = target.targetWidget.color;
				}
			}
			if (target.scale)
			{
				target.normalScale = target.targetObject.transform.localScale;
			}
			if (target.position)
			{
				target.normalPosition = target.targetObject.transform.localPosition;
			}
		}
		
		// The lookup runs after base.Awake, and IsInteractionAllowed reads the result.
		siblingButtonView = FindSiblingButtonView();
		
		awake = true;
	}
	
	/// <summary>
	/// Returns the first other GuiAbstractButtonView on the same object, or null when this is the
	/// only one.
	/// </summary>
	GuiAbstractButtonView FindSiblingButtonView()
	{
		GuiAbstractButtonView[] buttonViews = GetComponents<GuiAbstractButtonView>();
		
		foreach (GuiAbstractButtonView buttonView in buttonViews)
		{
			if (buttonView != this)
			{
				return buttonView;
			}
		}
		
		return null;
	}
}
