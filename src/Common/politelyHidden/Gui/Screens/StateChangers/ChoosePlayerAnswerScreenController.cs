/*
 * Changes the flow state and the leave flag of the current answer-choosing screen and records the
 * time of its joker fail effect; every method fetches the writable current screen state afresh.
 */
using UnityEngine;

public class ChoosePlayerAnswerScreenController : GuiScreenController
{
	public void ChangeAnswerScreenState(ChoosePlayerAnswerScreenState.eScreenFlowState zScreenFlowState)
	{
		IWritableChoosePlayerAnswerScreenState writableState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.GetWritableCurrentScreenState<IWritableChoosePlayerAnswerScreenState>();
		Dbg.Assert(writableState != null);
		writableState.State = zScreenFlowState;
	}

	public void SetLeaveScreenState(bool zShouldLeaveScreen)
	{
		IWritableChoosePlayerAnswerScreenState writableState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.GetWritableCurrentScreenState<IWritableChoosePlayerAnswerScreenState>();
		Dbg.Assert(writableState != null);
		writableState.ShouldLeaveScreen = zShouldLeaveScreen;
	}

	public void TriggerJokerFailEffect()
	{
		IWritableChoosePlayerAnswerScreenState state = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.GetWritableCurrentScreenState<IWritableChoosePlayerAnswerScreenState>();
		Dbg.Assert(state != null);
		// Time.time is scaled game time in seconds, so this stamp can later be compared against
		// Time.time to time the effect.
		state.TimeOfLastJokerFailEffect = Time.time;
	}
}
