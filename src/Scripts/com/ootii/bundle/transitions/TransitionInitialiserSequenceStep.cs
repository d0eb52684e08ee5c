/*
 * The same snapping as TransitionInitialiser, run as an instant sequence step. Every
 * TransitionActor on the immediate children is set in or out when the step triggers.
 */
using System.Collections.Generic;
using UnityEngine;

public class TransitionInitialiserSequenceStep : InstantEventSequenceStep
{
		[SerializeField]
		private TransitionState.eState intendedTransitionState;
		protected List<TransitionActor> actors;

		private void Awake ()
		{
				// Collected once in Awake; later children are not picked up.
				TransitionActor[] actorList = gameObject.GetComponentsInImmediateChildren<TransitionActor> (false);
				this.actors = new List<TransitionActor> (actorList);
		}

		protected bool TransitionsShouldBeIn {
				get {
						// Only IN maps to shown, so choosing TRANSITIONING_IN initialises actors
						// to out.
						return (intendedTransitionState == TransitionState.eState.IN);	
				}
		}

		protected override void Trigger ()
		{
				bool shouldBeActive = TransitionsShouldBeIn;
				foreach (TransitionActor actor in actors) {
						actor.Initialise (shouldBeActive);
				}		
		}

		public override string GenerateInspectorDisplayMessage ()
		{
				if (TransitionsShouldBeIn) {
						return "Initialise IN Transitions";
				} 
				return "Initialise OUT transitions ";
		}
}
