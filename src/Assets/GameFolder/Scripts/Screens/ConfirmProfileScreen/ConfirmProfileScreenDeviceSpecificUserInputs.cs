/*
 * Serializable group of the confirm-profile screen's device-specific inputs, namely two buttons
 * and the attach area view, which the input relayer reads.
 */
using System;
using UnityEngine;

[Serializable]
public class ConfirmProfileScreenDeviceSpecificUserInputs
{
	[SerializeField]
	public GuiSimpleButtonView attachCreationTicketButton;

	[SerializeField]
	public GuiSimpleButtonView removeAttachmentButton;

	[SerializeField]
	public ConfirmProfileScreenUgcAttachAreaView ugcAttachView;
}
