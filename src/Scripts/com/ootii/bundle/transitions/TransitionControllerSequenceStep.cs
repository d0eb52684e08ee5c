/*
 * Plays a controller's timeline as a sequence step. Begin snaps the timeline to the end opposite
 * intendedTransitionState, Advance drives it toward that state by the given delta, and HasFinished
 * reports when it has settled there.
 */
using UnityEngine;

public class TransitionControllerSequenceStep : TransitionController, ISequenceStep
{
		[SerializeField]
		protected DebugTransition.eState intendedTransitionState;

		[SerializeField]
		private bool initialise = true;

		public bool HasFinished {
				get {
						// True only once the timeline has settled at the intended end. Right after
						// Begin it rests at the opposite end, so this is false.
						if (TransitionsShouldBeIn && timeline.TransitionState == TransitionState.eState.IN) {
								return true;
						}
						if (!TransitionsShouldBeIn && timeline.TransitionState == TransitionState.eState.OUT) {
								return true;
						}
						return false;
				}
		}

		public virtual void Begin ()
		{
				// Starting from the opposite end leaves a full transition to play. With initialise
				// false, the entries' actors are not snapped and keep their current state.
				timeline.Initialise (!TransitionsShouldBeIn, initialise);
		}

		public void Advance (float zDeltaTime)
		{			
				// Comparing with true simply yields TransitionsShouldBeIn.
				bool intendedState = true;
				timeline.UpdateTransition ((TransitionsShouldBeIn == intendedState), zDeltaTime);
		}

		public string GenerateInspectorDisplayMessage ()
		{
				if (TransitionsShouldBeIn) {
						return "Transition in timeline";	
				} 
				return "Transition out timeline";
		}

		private bool TransitionsShouldBeIn {
				get {
						return (intendedTransitionState == DebugTransition.eState.IN);
				}
		}

		public bool RunConcurrently {
				get {
						return false;	
				}
		}

		public DebugTransition.eState IntendedTransitionState {
				get {
						return this.intendedTransitionState;
				}
				set {
						intendedTransitionState = value;
				}
		}

		GameObject ISequenceStep.gameObject {
				get {
						return gameObject;
				}
		}
}
