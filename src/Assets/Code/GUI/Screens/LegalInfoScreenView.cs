/*
 * Legal info screen that shows the version as "v " followed by the runtime build version, falling
 * back to VersionUtil.AppVersion when that is null or empty. The label is reset on every refresh
 * before the base refresh runs.
 */
using UnityEngine;

public class LegalInfoScreenView : GuiTransitioningScreenView<LegalInfoScreenState>
{
    [SerializeField]
    private UILabel version;

    public override eGuiScreenType ScreenType => eGuiScreenType.LEGAL_INFO;

    public override void RefreshView(LegalInfoScreenState zScreenState)
    {
        RefreshVersionDisplay();

        base.RefreshView(zScreenState);
    }

    private void RefreshVersionDisplay()
    {
        string runtimeBuildNumber = RuntimeBuildVersion.GetVersion();
        string versionNumber = string.IsNullOrEmpty(runtimeBuildNumber) ? VersionUtil.AppVersion : runtimeBuildNumber;

        string finalVersionString = "v " + versionNumber;
        version.text = finalVersionString;
    }
}
