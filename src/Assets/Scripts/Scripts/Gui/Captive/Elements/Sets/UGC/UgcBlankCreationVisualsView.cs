/*
 * Activates its GameObject only when the creation type is NONE and deactivates it otherwise.
 */
using UnityEngine;
 
 
 
public class UgcBlankCreationVisualsView : UgcBaseCreationVisualsView
{
	public void RefreshCreation(eUgcChallengeType zCreationType)
	{
		bool shouldShow = (zCreationType == eUgcChallengeType.NONE);
		
		this.gameObject.EnsureActive(shouldShow);
	}
}
