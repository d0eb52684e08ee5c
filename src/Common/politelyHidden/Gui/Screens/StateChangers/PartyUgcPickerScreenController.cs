/*
 * Records the chosen UGC creation ID on the current picker screen's writable state; the explicit
 * constructor does nothing.
 */
using System;
using UnityEngine;

public class PartyUgcPickerScreenController : GuiScreenController
{
	public PartyUgcPickerScreenController()
	{
	}

	public void SetChosenCreation(String zUgcCreationId)
	{
		IWritablePartyUgcPickerScreenState state = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.GetWritableCurrentScreenState<IWritablePartyUgcPickerScreenState>();
		state.ChosenUgcCreationId = zUgcCreationId;
	}
}
