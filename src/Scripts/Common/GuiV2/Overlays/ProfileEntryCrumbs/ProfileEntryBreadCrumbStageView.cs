/*
 * Draws one breadcrumb stage by toggling groups of objects set in the editor. Each StateVisual
 * pairs a list of states with the objects it shows. RefreshView first hides every group, then
 * turns on each group whose list contains the requested state.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProfileEntryBreadCrumbStageView : MonoBehaviour {
	#region Enums
	public enum eState {
		INVALID = -1,
		ACTIVE,
		INACTIVE_INCOMPLETE,
		INACTIVE_COMPLETE,
		LEFT_OF_ACTIVE
	}
	#endregion

	#region Internal Classes
	[System.Serializable]
	public class StateVisual {
		public List<eState> states;
		public List<GameObject> activeObjects;

		public void SetVisual(bool zActive) {
			foreach (GameObject obj in activeObjects) {
				obj.EnsureActive(zActive);
			}
		}
	}
	#endregion

	#region Editor Variables
	[SerializeField]
	private List<StateVisual> visuals;
	#endregion

	#region Local Variables
	/// <summary>
	/// Starts at INVALID, which no caller passes, so the first RefreshView always redraws.
	/// </summary>
	private eState currentState = eState.INVALID;
	#endregion

	#region Public Methods
	public void RefreshView(eState zState) {
		if (zState != currentState) {
			HideAll();

			foreach (StateVisual visual in visuals) {
				if (visual.states.Contains(zState)) {
					visual.SetVisual(true);
				}
			}
		}
	}

	private void HideAll() {
		foreach (StateVisual visual in visuals) {
			visual.SetVisual(false);
		}
	}
	#endregion
}
