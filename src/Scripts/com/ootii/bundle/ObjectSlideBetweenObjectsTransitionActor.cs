/*
 * A slide whose endpoints come from the local positions of inTransform and outTransform. The
 * exception is the end being initialised to, which takes the target's current local position.
 */
using UnityEngine;

public class ObjectSlideBetweenObjectsTransitionActor : ObjectSlideTransitionActor
{
		[SerializeField]
		private Transform inTransform;

		[SerializeField]
		private Transform outTransform;

		public override void Initialise (bool zShow)
		{
				if (zShow) {
						// Shown sets in = current position and out = outTransform. Hidden sets in
						// = inTransform and out = current position.
						SetIn (targetTransform.transform.localPosition);
				} else {
						SetOut (targetTransform.transform.localPosition);
				}
				base.Initialise (zShow);
		}

		public void SetIn (Vector3 zIn)
		{
				SetSlide (zIn, outTransform.localPosition);
		}

		public void SetOut (Vector3 zOut)
		{
				SetSlide (inTransform.localPosition, zOut);
		}

		public void SetSlide (Vector3 zIn, Vector3 zOut)
		{
				posIn = zIn;
				posOut = zOut;
		}
}
