/*
 * Serializable group of the shared party-continue inputs: the continue button, the hold-to-fill
 * start view and the start button under it.
 */
using System;
using UnityEngine;

[Serializable]
public class PartyContinueScreenSharedUserInputs
{
	[SerializeField]
	public GuiSimpleButtonView continueButton;

	[SerializeField]
	public StartGameButtonView startGameButtonView;

	[SerializeField]
	public GuiSimpleButtonView startGameButton;
}
