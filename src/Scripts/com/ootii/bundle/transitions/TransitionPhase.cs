/*
 * Maps an eTransitionPhase to its eTransitionType. The settled and transitioning phases of one
 * direction fold into that direction, and an unexpected value logs an error and returns NONE.
 */
using UnityEngine;

public static class TransitionPhaseEnum
{
		public static eTransitionType GetTransitionType (this eTransitionPhase zPhase)
		{
				switch (zPhase) {
				case eTransitionPhase.NONE:
						return eTransitionType.NONE;
				case eTransitionPhase.IN:
				case eTransitionPhase.TRANSITIONING_IN:
						return eTransitionType.IN;
				case eTransitionPhase.OUT:
				case eTransitionPhase.TRANSITIONING_OUT:
						return eTransitionType.OUT;
				}
				Debug.LogError ("unexepcted transition phase " + zPhase);
				return eTransitionType.NONE;
		}
}
