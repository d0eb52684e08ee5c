/// <summary>
/// Decides whether the profile-entry crumbs overlay goes with a screen. Card entry, confirm
/// profile, portrait photo and name entry force it to appear, and every other screen does not
/// support it. The initial configuration is not read.
/// </summary>
public static class ProfileEntryCrumbsOverlayVisibilityHelper
{
    public static eGuiScreenOverlaySupportType IsProfileEntryCrumbsOverlaySupportedByScreen(eGuiScreenType zScreenType, GuiScreenInitialConfiguration zInitialConfiguration)
    {
        switch (zScreenType)
        {
            case eGuiScreenType.CARD_ENTRY:
            case eGuiScreenType.CONFIRM_PROFILE:
            case eGuiScreenType.PROFILE_PORTRAIT_PHOTO:
            case eGuiScreenType.NAME_ENTRY:
                return eGuiScreenOverlaySupportType.FORCE_APPEAR;
            default:
                return eGuiScreenOverlaySupportType.NOT_SUPPORTED;
        }
    }
}
