/*
 * Shows the local player's joker count and chooses between the active swipe button and a disabled
 * button object. RefreshView reads the remaining count and whether a joker is used this round,
 * lowering the shown number by one when used. When no jokers remain it plays the joker fail effect
 * only for failures the screen recorded since it last looked. BeforeFirstRefresh sets the same
 * button visibility and starts that time window.
 */
using UnityEngine;

public class ChooseAnswerUseJokerView : MonoBehaviour
{
	[SerializeField]
	private UILabel jokersNumLabel;

	[SerializeField]
	private GuiSwipeButtonView jokersButton;

	[SerializeField]
	private GameObject jokersDisabledButton;

	[SerializeField]
	private OnDemandAnimationView jokerFailEffect;

	/// <summary>
	/// Time.time from which new joker-fail timestamps count; moved forward each time the effect
	/// plays so one failure plays it once.
	/// </summary>
	private float timeToLookForJokerFailEffectSince;

	public void BeforeFirstRefresh()
	{
		timeToLookForJokerFailEffectSince = Time.time;
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetLocalPlayer().JokersRemaining <= 0)
		{
			jokersDisabledButton.EnsureActive(true);
			jokersButton.gameObject.EnsureActive(false);
		}
		else
		{
			jokersDisabledButton.EnsureActive(false);
			jokersButton.gameObject.EnsureActive(true);
		}
		jokersButton.BeforeFirstRefresh();
		jokerFailEffect.BeforeFirstRefresh();
	}

	public void RefreshView()
	{
		int jokersRemaining = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetLocalPlayer().JokersRemaining;
		bool jokerUsed = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.JokerUsed;
		// Shown count: with 2 remaining and a joker used this round, the label reads 1.
		int num = jokersRemaining;
		if (jokerUsed)
		{
			num--;
		}
		jokersNumLabel.text = num.ToString();
		// The button choice uses the unadjusted count, so with 1 remaining and that joker used the
		// label shows 0 but the active button stays.
		if (jokersRemaining <= 0)
		{
			jokersDisabledButton.EnsureActive(true);
			jokersButton.gameObject.EnsureActive(false);
			RefreshJokerFailEffect();
		}
		else
		{
			jokersDisabledButton.EnsureActive(false);
			jokersButton.gameObject.EnsureActive(true);
			jokersButton.RefreshView(jokerUsed);
		}
	}

	/// <summary>
	/// Does nothing when the current screen is not the choose-answer screen state.
	/// </summary>
	private void RefreshJokerFailEffect()
	{
		ChoosePlayerAnswerScreenState choosePlayerAnswerScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as ChoosePlayerAnswerScreenState;
		if (choosePlayerAnswerScreenState != null)
		{
			float timeOfLastJokerFailEffect = choosePlayerAnswerScreenState.TimeOfLastJokerFailEffect;
			// Plays only for a failure newer than the window start, e.g. a failure at 12.0s after
			// a start of 10.0s; otherwise it sends false.
			if (timeOfLastJokerFailEffect > timeToLookForJokerFailEffectSince)
			{
				jokerFailEffect.RefreshView(true);
				timeToLookForJokerFailEffectSince = Time.time;
			}
			else
			{
				jokerFailEffect.RefreshView(false);
			}
		}
	}
}
