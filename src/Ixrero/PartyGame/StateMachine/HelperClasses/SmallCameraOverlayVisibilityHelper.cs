/// <summary>
/// Maps a screen type to how the small camera overlay is supported. Joker earned shows it only if
/// it is already open. The four holding screens take the support value from a
/// HoldingScreenInitialConfiguration, or use SUPPORTED_IF_OPEN when the configuration is null or of
/// another type. Party continue forces it to appear. Every other screen, including the listed
/// pass-play and wait screens, reports NOT_SUPPORTED.
/// </summary>
public static class SmallCameraOverlayVisibilityHelper
{
    public static eGuiScreenOverlaySupportType IsSmallCameraSupportedByScreen(eGuiScreenType zScreenType, GuiScreenInitialConfiguration zInitialConfiguration)
    {
        switch (zScreenType)
        {
            case eGuiScreenType.JOKER_EARNED:
                return eGuiScreenOverlaySupportType.SUPPORTED_IF_OPEN;
            case eGuiScreenType.GENERAL_HOLDING:
            case eGuiScreenType.OTHER_PHOTO_HOLDING:
            case eGuiScreenType.OTHER_UGC_HOLDING:
            case eGuiScreenType.LOOK_AT_TV_HOLDING:
                HoldingScreenInitialConfiguration holdingConfig = zInitialConfiguration as HoldingScreenInitialConfiguration;
                if (holdingConfig != null)
                {
                    return holdingConfig.SmallCameraSupport;
                }

                return eGuiScreenOverlaySupportType.SUPPORTED_IF_OPEN;
            case eGuiScreenType.PARTY_CONTINUE:
                return eGuiScreenOverlaySupportType.FORCE_APPEAR;
            case eGuiScreenType.PASS_PLAY_PASS:
            case eGuiScreenType.PASS_PLAY_FINISHED_DRAWING:
            case eGuiScreenType.PASS_PLAY_TAKE_PHOTO:
            case eGuiScreenType.WAIT:
            default:
                return eGuiScreenOverlaySupportType.NOT_SUPPORTED;
        }
    }
}
