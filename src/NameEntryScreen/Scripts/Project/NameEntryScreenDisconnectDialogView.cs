/*
 * Dialog component that exposes its confirm and cancel buttons for listeners. RefreshView shows or
 * hides the whole GameObject according to the flag passed on each call.
 */
using UnityEngine;

public class NameEntryScreenDisconnectDialogView : MonoBehaviour
{
	[SerializeField]
	private GuiSimpleButtonView confirmButton;

	[SerializeField]
	private GuiSimpleButtonView cancelButton;

	public GuiSimpleButtonView ConfirmButton
	{
		get
		{
			return confirmButton;
		}
	}

	public GuiSimpleButtonView CancelButton
	{
		get
		{
			return cancelButton;
		}
	}

	public void RefreshView(bool zShow)
	{
		if (zShow)
		{
			base.gameObject.SetActive(true);
		}
		else
		{
			base.gameObject.SetActive(false);
		}
	}
}
