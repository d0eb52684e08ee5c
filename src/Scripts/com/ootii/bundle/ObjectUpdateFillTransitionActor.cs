/*
 * Passes the raw transition proportion straight to target.RefreshFill, with no curve and no
 * handling of direction.
 */
using UnityEngine;

public class ObjectUpdateFillTransitionActor : TransitionActor
{
		[SerializeField]
		protected ObjectFillView target;

		public override void Initialise (bool zShow)
		{
				// base.Initialise has already pushed proportion 1 to RefreshFill before
				// target.Initialise runs.
				base.Initialise (zShow);
				target.Initialise ();
		}

		protected override void HandleTransitionProportionChange (float zProp)
		{
				target.RefreshFill (zProp);
		}

		protected override bool IsTargetNull ()
		{
				return (target == null);
		}
}
