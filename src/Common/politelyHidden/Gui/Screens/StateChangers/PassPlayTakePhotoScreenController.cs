/*
 * Sets the flow state on the current PassPlayTakePhoto screen's writable state, which is fetched
 * afresh on each call.
 */
using UnityEngine;

public class PassPlayTakePhotoScreenController : GuiScreenController
{
	public void ChangeFlowState(ePassPlayTakePhotoScreenFlowState zFlowState)
	{
		IWritablePassPlayTakePhotoScreenState writableState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.GetWritableCurrentScreenState<IWritablePassPlayTakePhotoScreenState>();
		writableState.FlowState = zFlowState;
	}
}
