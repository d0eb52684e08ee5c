/*
 * Runs the leaving animation of the answer cards and reports when it has finished. While the
 * screen state is ANSWERS_LEAVING, the first refresh collects the child answer views and separates
 * the chosen card. Later refreshes drive every other card's leaving transition out, then the
 * chosen card's, and trigger AnswerTransitionCompleteEvent once they are out, if messages may be
 * sent. Refreshes in any other state do nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChoosePlayerAnswerTransitionScreenView : MonoBehaviour
{
	private WrappedEvent<ChooseAnswerScreenAnswerTransitionCompleteEventArgs> answerTransitionCompleteEvent = new WrappedEvent<ChooseAnswerScreenAnswerTransitionCompleteEventArgs>();

	private List<FlickableAnswerView> buttons = new List<FlickableAnswerView>();

	private FlickableAnswerView chosenAnswerButton;

	/// <summary>
	/// True from ActivateLeaving until a refresh completes the chosen card's exit; after that reset
	/// the next leaving refresh collects cards again.
	/// </summary>
	private bool leavingActivated;

	public IListenableEvent<ChooseAnswerScreenAnswerTransitionCompleteEventArgs> AnswerTransitionCompleteEvent
	{
		get
		{
			return answerTransitionCompleteEvent;
		}
	}

	public void BeforeFirstRefresh()
	{
		leavingActivated = false;
	}

	public void RefreshView(ChoosePlayerAnswerScreenState zScreenState, bool zCanSendMessages)
	{
		if (zScreenState.State == ChoosePlayerAnswerScreenState.eScreenFlowState.ANSWERS_LEAVING)
		{
			if (!leavingActivated)
			{
				// The first leaving refresh only gathers cards; animation starts on the next call.
				ActivateLeaving();
				return;
			}
			// Set while any non-chosen card still needs frames: one not yet OUT, or one falling
			// back down that is still on screen.
			bool flag = false;
			foreach (FlickableAnswerView button in buttons)
			{
				if (button.FlickConfirmView.FlickState != GuiFlickConfirmImageView.eFlickState.FALLING_BACK_DOWN)
				{
					button.LeavingTransition.UpdateTransition(false);
					if (button.LeavingTransition.State != DebugTransition.eState.OUT)
					{
						flag = true;
					}
				}
				else if (button.ShouldRunLeavingTransition())
				{
					flag = true;
				}
			}
			if (flag)
			{
				return;
			}
			if (chosenAnswerButton != null)
			{
				// A chosen card whose flick did not complete is deactivated and slid out;
				// completion waits until its transition reaches OUT.
				if (!chosenAnswerButton.FlickConfirmView.IsFlickComplete())
				{
					chosenAnswerButton.FlickConfirmView.Deactivate();
					chosenAnswerButton.LeavingTransition.UpdateTransition(false);
					if (chosenAnswerButton.LeavingTransition.State == DebugTransition.eState.OUT)
					{
						// leavingActivated resets whether or not the event is sent.
						leavingActivated = false;
						if (zCanSendMessages)
						{
							answerTransitionCompleteEvent.Trigger(new ChooseAnswerScreenAnswerTransitionCompleteEventArgs());
						}
					}
				}
				else
				{
					leavingActivated = false;
					if (zCanSendMessages)
					{
						answerTransitionCompleteEvent.Trigger(new ChooseAnswerScreenAnswerTransitionCompleteEventArgs());
					}
				}
			}
			else if (zCanSendMessages)
			{
				answerTransitionCompleteEvent.Trigger(new ChooseAnswerScreenAnswerTransitionCompleteEventArgs());
			}
		}
	}

	private void ActivateLeaving()
	{
		// Clearing first keeps repeated activations from listing cards twice.
		if (buttons.Count > 0)
		{
			buttons.Clear();
		}
		buttons.AddRange(GetComponentsInChildren<FlickableAnswerView>());
		// The chosen card is the one whose leaving slide exits through the TOP side; its current
		// position becomes the slide's in-position so it leaves from where it is, and it is
		// removed from the list of other cards.
		chosenAnswerButton = buttons.Find((FlickableAnswerView x) => x.LeavingTransition.Side == DebugScreenSideSlideTransition.eScreenSide.TOP);
		if (chosenAnswerButton != null)
		{
			chosenAnswerButton.LeavingTransition.PosIn = chosenAnswerButton.LeavingTransition.RecordPosition();
			buttons.Remove(chosenAnswerButton);
		}
		leavingActivated = true;
	}
}
