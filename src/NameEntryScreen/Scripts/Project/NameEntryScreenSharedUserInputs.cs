/*
 * Serializable holder for the name-entry screen's shared input, the name field whose four events
 * the relayer subscribes to.
 */
using System;
using UnityEngine;

[Serializable]
public class NameEntryScreenSharedUserInputs
{
	[SerializeField]
	public GuiInputFieldView nameInputField;
}
