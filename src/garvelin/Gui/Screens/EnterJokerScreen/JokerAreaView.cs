/*
 * Plays the animation shown when the local player gains jokers, then reports when it ends.
 * BeforeFirstRefresh calls Activate only when a local player exists. Activate reads the previous
 * and current joker counts from the current screen state, picks single or multiple token visuals
 * and matching label text, and starts the sequence when the count rose. Each RefreshView then
 * advances the sequence by the frame time until it finishes. At that point it fires
 * JokerFinishedEvent and hides the object, and the active check at the top of RefreshView stops
 * any further refreshes.
 */
using UnityEngine;

public class JokerAreaView : MonoBehaviour, IActivatable
{
	/// <summary>
	/// A gain of this many jokers or more switches to the multiple-token visuals; for example,
	/// going from 2 to 5 is a gain of 3, so multiple tokens show.
	/// </summary>
	private const int MULTIPLE_JOKERS = 3;

	[SerializeField]
	private Sequence showingJokerSequence;

	[SerializeField]
	private GameObject singleJokerToken;

	[SerializeField]
	private GameObject multipleJokerTokens;

	[SerializeField]
	private DynamicLocalisedLabel jokerAddedLabel;

	protected WrappedEvent<GuiScreenFinishedJokerAnimationEventArgs> jokerFinishedEvent = new WrappedEvent<GuiScreenFinishedJokerAnimationEventArgs>();

	public IListenableEvent<GuiScreenFinishedJokerAnimationEventArgs> JokerFinishedEvent
	{
		get
		{
			return jokerFinishedEvent;
		}
	}

	public void BeforeFirstRefresh()
	{
		PlayerDetailState localPlayer = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetLocalPlayer();
		if (localPlayer != null)
		{
			Activate();
		}
	}

	public void RefreshView(JokerEarnedScreenState zState)
	{
		// Once Deactivate has hidden the object, refreshes stop here, so the finished event fires
		// only once per activation.
		if (!base.gameObject.activeSelf)
		{
			return;
		}
		PlayerDetailState localPlayer = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetLocalPlayer();
		if (localPlayer != null)
		{
			if (showingJokerSequence.HasFinished)
			{
				// If the screen is already transitioning out, listeners are told to take no
				// action; otherwise they are asked to change screen.
				bool flag = zState.TransitionPhase == eTransitionPhase.TRANSITIONING_OUT;
				GuiScreenFinishedJokerAnimationEventArgs.eType zActionType;
				if (!flag)
				{
					zActionType = GuiScreenFinishedJokerAnimationEventArgs.eType.CHANGE_SCREEN;
				}
				else
				{
					zActionType = GuiScreenFinishedJokerAnimationEventArgs.eType.NO_ACTION_PLEASE;
				}
				jokerFinishedEvent.Trigger(new GuiScreenFinishedJokerAnimationEventArgs(zActionType));
				Deactivate();
			}
			else
			{
				showingJokerSequence.Advance(Time.deltaTime);
			}
		}
	}

	public void Activate()
	{
		// Precondition: the current screen must be a JokerEarnedScreenState, because the 'as' cast
		// gives null for any other screen and the reads below would then fail.
		JokerEarnedScreenState jokerEarnedScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as JokerEarnedScreenState;
		int previousJokerCount = jokerEarnedScreenState.PreviousJokerCount;
		int currentJokerCount = jokerEarnedScreenState.CurrentJokerCount;
		int num = currentJokerCount - previousJokerCount;
		// A gain of zero or a negative gain also counts as single here.
		bool flag = num < MULTIPLE_JOKERS;
		singleJokerToken.EnsureActive(flag);
		multipleJokerTokens.EnsureActive(!flag);
		jokerAddedLabel.SetText(DisplayTextHelper.GetJokerAddedText(flag));
		// With no gain, the object's active state is left as it was and the sequence is not
		// started; with a gain, the object shows only when jokers are enabled for the party.
		if (currentJokerCount > previousJokerCount)
		{
			base.gameObject.SetActive(SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.JokersEnabled);
			showingJokerSequence.Begin();
		}
	}

	public void Deactivate()
	{
		base.gameObject.SetActive(false);
	}
}
