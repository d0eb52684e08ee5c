/*
 * Shows one breadcrumb's look for a given state by switching groups of objects on and off. Each
 * StateVisual lists the states it belongs to. RefreshView hides every group, then shows each group
 * whose list contains the requested state, so an object in any matching group ends up active.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class IntroSlidesOverlayBreadCrumbStageView : MonoBehaviour
{
	[Serializable]
	public class StateVisual
	{
		public List<eState> states;
		public List<GameObject> activeObjects;

		public void SetVisual(bool zActive)
		{
			foreach (var obj in activeObjects)
			{
				obj.EnsureActive(zActive);
			}
		}
	}

	public enum eState
	{
		INVALID = -1,
		
		ACTIVE,
		INACTIVE_INCOMPLETE,
		LEFT_OF_ACTIVE,
	}

	[SerializeField]
	private List<StateVisual> visuals;

	private eState currentState = eState.INVALID;

	public void RefreshView(eState zState)
	{
		if (zState != currentState)
		{
			HideAll();

			foreach (var visual in visuals)
			{
				if (visual.states.Contains(zState))
				{
					visual.SetVisual(true);
				}
			}
		}
	}

	private void HideAll()
	{
		foreach (var visual in visuals)
		{
			visual.SetVisual(false);
		}
	}
}
