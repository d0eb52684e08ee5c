/*
 * Controls the confirmation area of the choose-answer screen. Each RefreshView shows or hides the
 * area object from the jokers-enabled flag; then, only when the chosen answer id is not -1, it
 * decides from the transition's current state whether to drive it and refreshes the joker view.
 * BeforeFirstRefresh must run first so the transition and the joker view are initialised.
 */
using UnityEngine;

public class ChooseAnswerScreenConfirmationAreaView : MonoBehaviour
{
	[SerializeField]
	private TransitionController transition;

	[SerializeField]
	private ChooseAnswerUseJokerView jokerView;

	[SerializeField]
	private GameObject transitionAreaObject;

	/// <summary>
	/// Kept across refreshes: set when the transition is OUT, recomputed when it is IN, and left
	/// unchanged in any other transition state.
	/// </summary>
	private bool transitioning;

	public void BeforeFirstRefresh()
	{
		transition.Initialise(false);
		jokerView.BeforeFirstRefresh();
	}

	public void RefreshView(ChoosePlayerAnswerScreenState zScreenState)
	{
		transitionAreaObject.SetActive(SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.JokersEnabled);
		// With an id of -1 nothing past the area's visibility is updated.
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ChosenAnswerId != -1)
		{
			ChoosePlayerAnswerScreenState.eScreenFlowState state = zScreenState.State;
			switch (transition.Timeline.TransitionState)
			{
			case TransitionState.eState.OUT:
				transitioning = true;
				break;
			case TransitionState.eState.IN:
				transitioning = false;
				// While IN, the area starts moving only when answers are leaving with jokers
				// disabled, or when the screen itself is transitioning out.
				if (state == ChoosePlayerAnswerScreenState.eScreenFlowState.ANSWERS_LEAVING && !SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.JokersEnabled)
				{
					transitioning = true;
				}
				if (zScreenState.IsMidTransition && zScreenState.TransitionPhase == eTransitionPhase.TRANSITIONING_OUT)
				{
					transitioning = true;
				}
				break;
			}
			if (transitioning)
			{
				// Passes true for every flow state except ENABLING_JOKER, which passes false; for
				// example ANSWERS_LEAVING passes true.
				transition.UpdateTransition(state != ChoosePlayerAnswerScreenState.eScreenFlowState.ENABLING_JOKER);
			}
			transitionAreaObject.SetActive(SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.JokersEnabled);
			// The joker view is not refreshed while the screen transitions out, so it keeps its
			// last visuals.
			if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.JokersEnabled && zScreenState.TransitionPhase != eTransitionPhase.TRANSITIONING_OUT)
			{
				jokerView.RefreshView();
			}
		}
	}
}
