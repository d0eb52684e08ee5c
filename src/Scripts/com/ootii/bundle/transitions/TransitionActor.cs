/*
 * Base for components driven by a TransitionState. Awake subscribes to proportion changes and
 * collects the TransitionActorCondition components on the same object. Each change passes through
 * the conditions and then reaches the subclass's HandleTransitionProportionChange, or
 * HandleCannotPlay if any condition refuses. Initialise snaps the state fully in or out.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class TransitionActor : MonoBehaviour
{
		[SerializeField]
		protected TransitionState transition;
		/// <summary>
		/// Filled in Awake and null before it, which ConditionsMet treats as having no conditions.
		/// </summary>
		private List<TransitionActorCondition> conditions;

		public TransitionState Transition {
				get {
						return transition;	
				}
		}

		public virtual void Awake ()
		{
				transition.OnProportionChange.RegisterListener (OnHandleTransitionProportionChange);

				conditions = new List<TransitionActorCondition> (GetComponents<TransitionActorCondition> ());
				if (IsTargetUnexpectedlyNull ()) {
				}
		}

		public virtual void Initialise (bool zShow)
		{
				transition.Initialise (zShow);
		}

		protected void OnHandleTransitionProportionChange (float zProp)
		{
				bool conditionsMet = true;
				conditionsMet = ConditionsMet ();
				if (conditionsMet == false) {
						HandleCannotPlay ();
						return;
				}
				HandleTransitionProportionChange (zProp);
		}

		/// <summary>
		/// Returns false at the first condition that refuses. It returns true when there are no
		/// conditions or Awake has not yet run.
		/// </summary>
		protected bool ConditionsMet ()
		{
				if (conditions != null) {
						foreach (TransitionActorCondition condition in conditions) {
								if (condition.CanPlay () == false) {
										return false;	
								}
						}
				}
				return true;
		}

		protected virtual void HandleCannotPlay ()
		{
				// do nothing in base	
		}

		protected abstract void HandleTransitionProportionChange (float zProp);

		protected abstract bool IsTargetNull ();

		/// <summary>
		/// A refusing device-type condition makes this return false whatever the target. Otherwise
		/// the result is the subclass's null-target check.
		/// </summary>
		private bool IsTargetUnexpectedlyNull ()
		{
				for (int i = 0; i < conditions.Count; i++) {
						DeviceTypeTransitionActorCondition deviceCondition = conditions [i] as DeviceTypeTransitionActorCondition;
						if (deviceCondition != null) {
								if (deviceCondition.CanPlay () == false) {
										return false;
								}
						}
				}
				return IsTargetNull ();
		}

}
