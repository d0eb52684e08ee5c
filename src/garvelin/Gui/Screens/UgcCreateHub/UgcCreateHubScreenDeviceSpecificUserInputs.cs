/*
 * Serializable bundle of device-specific hub buttons, assigned in the inspector; the input relayer
 * reads every field on Start to register click listeners, so each one must be set.
 */
using System;
using UnityEngine;

[Serializable]
public class UgcCreateHubScreenDeviceSpecificUserInputs
{
	[SerializeField]
	public UgcCreateHubScreenSpotlightTicketViewButton spotlightTicketViewButton;

	[SerializeField]
	public GuiSimpleButtonView drawingShelvedCreationButton;

	[SerializeField]
	public GuiSimpleButtonView writingShelvedCreationButton;

	[SerializeField]
	public GuiSimpleButtonView refreshSuggestionButton;

	[SerializeField]
	public GuiSimpleButtonView deleteShelvedChallengeButton;

	[SerializeField]
	public GuiSimpleButtonView deleteUgcButton;

	[SerializeField]
	public UgcCreationShareButtonView shareButton;

	[SerializeField]
	public GuiSimpleButtonView saveToCameraRollButton;
}
