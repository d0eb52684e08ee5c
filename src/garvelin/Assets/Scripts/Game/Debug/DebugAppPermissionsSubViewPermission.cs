/*
 * Shows one app permission from the dummy permissions plugin as a labelled row. The label is set
 * once from the enum name, the tick is re-synced every frame from the plugin's current answer, and
 * clicking the button flips the permission.
 */
using UnityEngine;

public class DebugAppPermissionsSubViewPermission : MonoBehaviour
{
    [SerializeField] private eAppPermissionType permissionType;
    [SerializeField] private UILabel label;
    [SerializeField] private GuiSimpleButtonView toggle;
    [SerializeField] private GameObject tick;

    void Start()
    {
        toggle.ButtonClickedEvent.RegisterListener(ToggleClicked);

        label.text = permissionType.ToString();
    }

    private void Update()
    {
        bool lPermission = DevicePermissionsPluginDummy.GetHavePermission(permissionType);
        if (lPermission)
        {
            tick.EnsureActive(true);
        }
        else
        {
            tick.EnsureActive(false);
        }
    }

    private void ToggleClicked()
    {
        // lToggleOn is fixed at true, so this branches on whether the permission is currently
        // granted. A missing permission is granted and its perma-ban cleared, while a granted one
        // is only revoked.
        bool lToggleOn = true;
        if (DevicePermissionsPluginDummy.GetHavePermission(permissionType) != lToggleOn)
        {
            DevicePermissionsPluginDummy.SetPermission(permissionType, true);
            DevicePermissionsPluginDummy.SetPermaBan(permissionType, false);
        }
        else
        {
            DevicePermissionsPluginDummy.SetPermission(permissionType, false);
        }
    }
}
