/*
 * A component wrapper around a TransitionTimeline. It forwards Awake, snaps the timeline and all
 * its actors in Initialise, and advances it by frame delta time each time UpdateTransition is
 * called.
 */
using UnityEngine;

public class TransitionController : MonoBehaviour
{
		[SerializeField]
		protected TransitionTimeline timeline;

		public TransitionTimeline Timeline {
				get {
						return timeline;
				}
		}

		private void Awake ()
		{
				// The timeline is a plain serializable class and gets no Awake of its own. This
				// call registers its listener and cleans and sorts its entries before any update.
				timeline.Awake ();
		}

		public void Initialise (bool zShouldBeActive)
		{
				timeline.Initialise (zShouldBeActive, true);
		}

		public void UpdateTransition (bool zShouldBeActive)
		{
				float dt = Time.deltaTime;
				timeline.UpdateTransition (zShouldBeActive, dt);
		}
}
