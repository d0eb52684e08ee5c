/*
 * Debug permissions popup view whose dismiss button tells the dummy device-permissions plugin that
 * the settings screen has finished.
 */
using UnityEngine;

public class DebugAppPermissionsSubView : DebugFullScreenPermissionsPopupSubView
{
    [SerializeField] private GuiSimpleButtonView dismissButton;

    private void Start()
    {
        dismissButton.ButtonClickedEvent.RegisterListener(OnDismiss);
    }

    private void OnDismiss()
    {
        DevicePermissionsPluginDummy.SettingsFinishCallback();
    }
}
