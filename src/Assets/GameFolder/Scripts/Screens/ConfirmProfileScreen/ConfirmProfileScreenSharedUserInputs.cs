/*
 * Serializable holder for the confirm-profile screen's shared input, the flickable confirm card.
 */
using System;
using UnityEngine;

[Serializable]
public class ConfirmProfileScreenSharedUserInputs
{
	[SerializeField]
	public GuiFlickSoundConfirmView flickableCard;
}
