/*
 * Animates a joker counter label during a transition. Initialise reads the previous and current
 * joker counts from the current screen state and shows the previous one. While transitioning in,
 * once the proportion passes changeLabelProp, the label switches to the current count.
 */
using Sony.Zendavik.TransitionEngine;
using JetBrains.Annotations;
using UnityEngine;

public class JokerCounterTransitionActor : TransitionActor
{

	[UnityEngine.SerializeField]
	private UILabel counterLabel;

	[SerializeField]
	private float changeLabelProp = 0.5f;

	private int countToReach;

	public override void Initialise(bool zShouldBeActive)
	{
		base.Initialise(zShouldBeActive);

		PlayerDetailState state = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetLocalPlayer();

		// Without a local player, the label and countToReach keep whatever values they had before.
		if (state == null)
		{
			return;
		}

		JokerEarnedScreenState jokerEarnedScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as JokerEarnedScreenState;

		int countToStartFrom = jokerEarnedScreenState.PreviousJokerCount;
		int countToReach = jokerEarnedScreenState.CurrentJokerCount;

		this.countToReach = countToReach;

		counterLabel.text = countToStartFrom.ToString();
	}

	protected override void HandleTransitionProportionChange(float zProportion)
	{
		TransitionState.eState currentState = transition.State;

		if(currentState != TransitionState.eState.TRANSITIONING_IN)
		{

		// DO NOTHING
		}

		else if (zProportion > changeLabelProp)
		{
			counterLabel.text = countToReach.ToString();
		}
	}

	protected override bool IsTargetNull()
	{
		return counterLabel == null;
	}
}
