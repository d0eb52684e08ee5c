/*
 * A permissions popup subview that stands in for a system permission prompt for one permission
 * type; the popup shows it when its inherited Mode matches. Allow and deny report the choice
 * through the dummy plugin's finish callback. The never-again button toggles a flag that a tick
 * displays and that is sent only with deny.
 */
using UnityEngine;

public class DebugPermissionSubView: DebugFullScreenPermissionsPopupSubView
{
	[SerializeField]
	private eAppPermissionType permissionType;
	[SerializeField]
	private UILabel label;
	[SerializeField]
	private GuiSimpleButtonView allowButton;
	[SerializeField]
	private GuiSimpleButtonView denyButton;
	[SerializeField]
	private GuiSimpleButtonView neverAgainButton;
	[SerializeField]
	private GameObject neverAgainTick;

	private bool neverAgain;


	void Start()
	{
		allowButton.ButtonClickedEvent.RegisterListener(AllowClicked);
		denyButton.ButtonClickedEvent.RegisterListener(DenyClicked);
		neverAgainButton.ButtonClickedEvent.RegisterListener(NeverAgainClicked);
		label.text = permissionType.ToString();
	}

	void Update()
	{
		neverAgainTick.EnsureActive(neverAgain);
	}

	void AllowClicked()
	{
		DevicePermissionsPluginDummy.RequestFinishCallback(permissionType, true, false);
	}

	void DenyClicked()
	{
		DevicePermissionsPluginDummy.RequestFinishCallback(permissionType, false, neverAgain);
	}

	void NeverAgainClicked()
	{
		neverAgain = !neverAgain;
	}
}
