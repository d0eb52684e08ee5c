/*
 * An instant sequence step that, when triggered, snaps a TransitionControllerSequenceStep fully in
 * or fully out through its Initialise.
 */
using UnityEngine;

public class InitialiseTransitionTimelineSequenceStep : InstantEventSequenceStep
{
		public enum eInitialiseTarget
		{
				OUT,
				IN
		}

		[SerializeField]
		private eInitialiseTarget initialiseTo;

		[SerializeField]
		private TransitionControllerSequenceStep target;

		protected override void Trigger ()
		{
				target.Initialise (initialiseTo == eInitialiseTarget.IN);	
		}

		public override string GenerateInspectorDisplayMessage ()
		{
				// Shows NONE when no target is assigned, so the inspector label still builds.
				string targetName = (target != null ? target.name : "NONE");
				return "Initialise timeline " + targetName + " to " + initialiseTo.ToString ();
		}
}
