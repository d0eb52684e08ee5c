/*
 * Serializable confirm and share buttons that UGCChallengeScreenInputRelayer attaches its
 * listeners to.
 */
using System;
using UnityEngine;


[System.Serializable]
public class UGCChallengeScreenDeviceSpecificUserInputs
{
	[SerializeField]
	public GuiSimpleButtonView confirmButton;
	[SerializeField]
	public UgcCreationShareButtonView shareButton;
}
