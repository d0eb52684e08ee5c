/*
 * Serializable state machine for one transition. It holds one of four states and the fraction of
 * transitionDuration elapsed, raises onStateChange on each state change, and raises
 * onProportionChange whenever the proportion is pushed. UpdateTransition advances by a delta,
 * UpdateTransitionAbsolute sets the elapsed time directly (the timeline drives actors this way),
 * and Initialise snaps to an end. Reversing mid-transition mirrors the proportion, so motion
 * resumes from the same point.
 */
using System;
using UnityEngine;

[Serializable]
public class TransitionState
{
		public enum eState
		{
				IN,
				OUT,
				TRANSITIONING_IN,
				TRANSITIONING_OUT,
		}

		protected eState state;
		protected WrappedEvent onStateChange = new WrappedEvent ();
		protected WrappedEvent<float> onProportionChange = new WrappedEvent<float> ();
		[SerializeField]
		protected float transitionDuration = 1f;
		/// <summary>
		/// Reset to 0 whenever a transition finishes, so settled states report 0.
		/// </summary>
		private float transitionProportion = 0f;

		public eState State {
				get {
						return this.state;
				}
		}

		public IListenableEvent OnStateChange {
				get {
						return this.onStateChange;
				}
		}

		public IListenableEvent<float> OnProportionChange {
				get {
						return this.onProportionChange;
				}
		}

		public float TransitionDuration {
				get {
						return this.transitionDuration;
				}
				set {
						this.transitionDuration = value;
				}
		}

		public float TransitionProportion {
				get {
						return this.transitionProportion;
				}
				protected set {
						this.transitionProportion = value;
				}
		}

		public bool ShouldBeActive {
				get {
						switch (this.state) {
						case eState.IN:
						case eState.TRANSITIONING_IN:
								return true;
						case eState.OUT:
						case eState.TRANSITIONING_OUT:
								return false;
						}
						return false;
				}
		}

		public bool IsTransitioning {
				get {
						switch (this.state) {
						case eState.IN:
						case eState.OUT:
								return false;
						case eState.TRANSITIONING_IN:
						case eState.TRANSITIONING_OUT:
								return true;
						}
						return false;
				}
		}

		/// <summary>
		/// Enters the transitioning state first, because listeners read State to choose a
		/// direction. It then pushes proportion 1 so they jump to the final pose, and settles,
		/// leaving the proportion at 0.
		/// </summary>
		public virtual void Initialise (bool zShouldBeActive)
		{
				if (zShouldBeActive) {
						SetState (eState.TRANSITIONING_IN);
				} else {
						SetState (eState.TRANSITIONING_OUT);	
				}
				this.TransitionProportion = 1f;
				this.ReflectTransitionProp ();
				this.FinishTransition ();
		}

		public virtual void UpdateTransition (bool zShouldBeActive, float zDt)
		{
				eState currentState = state;
				eState intendedState = (zShouldBeActive ? eState.IN : eState.OUT);
				// Elapsed time is rebuilt from the proportion. For example, duration 2, proportion
				// 0.25 and dt 0.1 give 0.6 s, which is proportion 0.3.
				float currentTime = TransitionDuration * TransitionProportion;
				currentTime += zDt;

				// Already settled at the intended end: nothing changes and no events fire.
				if (Same (currentState, intendedState)) {
						return;
				}
				// Moving the same way advances time. Otherwise ChangeState only turns the
				// transition around, and this call's delta is not applied.
				if (SameIntent (currentState, intendedState) == true) {
						UpdateTransitionTime (zShouldBeActive, currentTime);
				} else {
						ChangeState (intendedState);
				}
		}

		/// <summary>
		/// Unlike UpdateTransition, this turns around if needed and then applies the given time in
		/// the same call.
		/// </summary>
		public void UpdateTransitionAbsolute (bool zShouldBeActive, float zAbsoluteTime)
		{
				eState currentState = state;
				eState intendedState = (zShouldBeActive ? eState.IN : eState.OUT);
				if (Same (currentState, intendedState)) {
						return;
				}
				if (SameIntent (currentState, intendedState) == false) {
						ChangeState (intendedState);
				}
				UpdateTransitionTime (zShouldBeActive, zAbsoluteTime);
		}

		protected void ChangeState (eState zIntendedState)
		{
				// Turning around mirrors the proportion: 0.3 of the way out becomes 0.7 of the way
				// in, which is the same position for a linear path. Starting from a settled state
				// begins at 0.
				if (zIntendedState == eState.IN) {
						if (state == eState.TRANSITIONING_OUT) {
								TransitionProportion = 1f - TransitionProportion;
						} else {
								TransitionProportion = 0f;
						}
						SetState (eState.TRANSITIONING_IN);
				} else if (zIntendedState == eState.OUT) {
						if (state == eState.TRANSITIONING_IN) {
								TransitionProportion = 1f - TransitionProportion;
						} else {
								TransitionProportion = 0f;
						}
						SetState (eState.TRANSITIONING_OUT);		
				}
		}

		protected void UpdateTransitionTime (bool zShouldBeActive, float zAbsoluteTime)
		{
				// A zero or negative duration jumps straight to 1, so the transition finishes in
				// this call.
				if (TransitionDuration <= 0) {
						transitionProportion = 1f;
				} else {
						TransitionProportion = zAbsoluteTime / TransitionDuration;
				}
				// Time past the duration clamps to 1, and negative time clamps to 0.
				TransitionProportion = Mathf.Clamp (TransitionProportion, 0f, 1f);
				ReflectTransitionProp ();
				// Listeners receive the final value while the state is still transitioning, before
				// FinishTransition resets the proportion and settles.
				if (TransitionProportion >= 1f) {
						FinishTransition ();	
				}
		}

		protected void ReflectTransitionProp ()
		{
				onProportionChange.Trigger (transitionProportion);
		}

		private void FinishTransition ()
		{
				// The proportion is reset without raising onProportionChange.
				TransitionProportion = 0f;
				switch (state) {
				case eState.TRANSITIONING_IN:
						SetState (eState.IN);	
						break;
				case eState.TRANSITIONING_OUT:
						SetState (eState.OUT);	
						break;
				}
		}

		public void SetState (eState zNewState)
		{
				// Setting the current state again is ignored and raises no event.
				if (zNewState == state) {
						return;	
				}
				state = zNewState;
				onStateChange.Trigger ();
		}

		private bool Same (eState zA, eState zB)
		{
				return zA == zB;
		}

		/// <summary>
		/// True only when moving toward the intended end. Settled states and the opposite direction
		/// return false.
		/// </summary>
		private bool SameIntent (eState zCurrent, eState zIntent)
		{
				if (zCurrent == eState.TRANSITIONING_IN) {
						if (zIntent == eState.IN) {
								return true;	
						}
				}
				if (zCurrent == eState.TRANSITIONING_OUT) {
						if (zIntent == eState.OUT) {
								return true;	
						}
				}
				return false;
		}
}
