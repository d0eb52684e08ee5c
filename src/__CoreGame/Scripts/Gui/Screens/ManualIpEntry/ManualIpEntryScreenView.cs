/*
 * Manual IP entry view. After the base setup, BeforeFirstRefresh hides the confirmation area,
 * passing true as the second argument unlike later refreshes. Each refresh updates the container
 * before the base refresh.
 */
using UnityEngine;

public class ManualIpEntryScreenView : GuiTransitioningScreenView<ManualIpEntryScreenState>
{
    [SerializeField]
    private ManualIpEntryScreenContainerViewTabMo containerView = null;

    public override eGuiScreenType ScreenType
    { get { return eGuiScreenType.MANUAL_IP_ENTRY; } }

    public override void BeforeFirstRefresh()
    {
        base.BeforeFirstRefresh();

        containerView.Value.ConfirmationArea.RefreshView(false, true);
    }

    public override void RefreshView(ManualIpEntryScreenState zScreenState)
    {
        containerView.Value.RefreshView(zScreenState);

        base.RefreshView(zScreenState);
    }
}
