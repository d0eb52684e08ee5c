/*
 * Maps an eTransitionType to the settled eTransitionPhase of the same direction. An unexpected
 * value logs an error and returns NONE.
 */
using UnityEngine;

public static class TransitionTypeEnum
{
		public static eTransitionPhase GetCompletePhase (this eTransitionType zType)
		{
				switch (zType) {
				case eTransitionType.NONE:
						return eTransitionPhase.NONE;
				case eTransitionType.IN:
						return eTransitionPhase.IN;
				case eTransitionType.OUT:
						return eTransitionPhase.OUT;
				}
				Debug.LogError ("unexepcted transition type " + zType);
				return eTransitionPhase.NONE;
		}
}
