/*
 * Slides between where the target was at Initialise and slideToObject's local position. In and Out
 * are overridden, so posIn and posOut are not used.
 */
using UnityEngine;

public class ObjectSlideToObjectTransitionActor : ObjectSlideTransitionActor
{
		[SerializeField]
		private Transform slideToObject;

		private bool initialisedState;

		private Vector3 initialPos;

		public override void Initialise (bool zShow)
		{
				initialisedState = zShow;
				initialPos = targetTransform.localPosition;
				base.Initialise (zShow);
		}

		/// <summary>
		/// Initialised shown, In is the recorded position and Out is slideToObject; hidden swaps
		/// them. Both are read on every update, so moving slideToObject mid-transition changes the
		/// path.
		/// </summary>
		public override Vector3 In {
				get {
						if (!initialisedState) {
								return slideToObject.localPosition;	
						}
						return initialPos;
				}
		}

		public override Vector3 Out {
				get {
						if (initialisedState) {
								return slideToObject.localPosition;		
						}
						return initialPos;
				}
		}
}
