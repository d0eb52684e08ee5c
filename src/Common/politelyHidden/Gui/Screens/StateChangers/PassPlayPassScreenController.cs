/*
 * Sets the State value on the current PassPlayPass screen's writable state.
 */
using UnityEngine;

public class PassPlayPassScreenController : GuiScreenController
{
	public void ChangeState(ePassPlayPassScreenState zState)
	{
		IWritablePassPlayPassScreenState writableState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.GetWritableCurrentScreenState<IWritablePassPlayPassScreenState>();
		writableState.State = zState;
	}
}
