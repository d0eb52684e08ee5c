/*
 * When Initialise is called, snaps every TransitionActor found on the immediate children in Awake
 * to in or out, according to intendedTransitionState.
 */
using System.Collections.Generic;
using UnityEngine;

public class TransitionInitialiser : MonoBehaviour
{
		[SerializeField]
		private TransitionState.eState intendedTransitionState;
		protected List<TransitionActor> actors;

		private void Awake ()
		{
				// Actors are collected once, so any added later are not initialised.
				TransitionActor[] actorList = gameObject.GetComponentsInImmediateChildren<TransitionActor> (false);
				this.actors = new List<TransitionActor> (actorList);
		}

		public void Initialise ()
		{
				bool shouldBeActive = TransitionsShouldBeIn;
				foreach (TransitionActor actor in actors) {
						actor.Initialise (shouldBeActive);
				}		
		}

		/// <summary>
		/// Only IN counts as in; both transitioning states initialise actors to out.
		/// </summary>
		protected bool TransitionsShouldBeIn {
				get {
						return (intendedTransitionState == TransitionState.eState.IN);	
				}
		}

}
