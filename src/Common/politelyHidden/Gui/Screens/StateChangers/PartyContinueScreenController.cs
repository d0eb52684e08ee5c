/*
 * Updates the party continue screen's start-button timer, fill proportion and continue-button
 * arrival time, fetching the writable current screen state in every method.
 */
using UnityEngine;

public class PartyContinueScreenController : GuiScreenController
{
	public void StartButtonTransitionUpdate(bool zIsButtonHeld)
	{
		IWritablePartyContinueScreenState state = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.GetWritableCurrentScreenState<IWritablePartyContinueScreenState>();
		float transTime = state.StartButtonTransitionTime;
		// Holding adds the frame's deltaTime and releasing subtracts twice that, so 0.6 s of
		// holding drains in 0.3 s; no bound is applied here.
		if (zIsButtonHeld)
		{
			transTime += Time.deltaTime;
		}
		else
		{
			transTime -= Time.deltaTime*2.0f;
		}

		state.StartButtonTransitionTime = transTime;
	}

	public void StartButtonTransitionResetTime()
	{
		IWritablePartyContinueScreenState state = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.GetWritableCurrentScreenState<IWritablePartyContinueScreenState>();
		state.StartButtonTransitionTime = 0.0f;
	}

	public void UpdateFillProportion(float zProp)
	{
		IWritablePartyContinueScreenState state = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.GetWritableCurrentScreenState<IWritablePartyContinueScreenState>();
		state.FillProportion = zProp;
	}

	public void UpdateContinueButtonLastArrived()
	{
		IWritablePartyContinueScreenState state = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.GetWritableCurrentScreenState<IWritablePartyContinueScreenState>();
		// realtimeSinceStartup is unscaled real time, unlike deltaTime above.
		state.ContinueButtonLastArrivedTime = Time.realtimeSinceStartup;
	}
}
