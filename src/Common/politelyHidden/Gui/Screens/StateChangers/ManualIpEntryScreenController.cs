/*
 * Stores the typed IP text into the current manual IP entry screen's writable state.
 */
using System;
using UnityEngine;

public class ManualIpEntryScreenController : GuiScreenController
{
	public void SetIp(String zIp)
	{
		IWritableManualIpEntryScreenState state = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.GetWritableCurrentScreenState<IWritableManualIpEntryScreenState>();
		state.Ip = zIp;
	}
}
