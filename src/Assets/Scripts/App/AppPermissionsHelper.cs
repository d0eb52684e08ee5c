/// <summary>
///     Helper class to open the permission popups.
/// </summary>
public static class AppPermissionsHelper
{
    /// <summary>
    ///     Opens the app permissions popup.
    /// </summary>
    /// <param name="system">The system.</param>
    public static void OpenCriticalAppPermissionsPopup(EventProcessorSystem system)
    {
        // This is one of the two key strings chosen below, not display text.
        string warningMessage = GetAppPermissionsPopupWarningMessage();

        var popupConfiguration = UnaryPopupOverlayInitialConfiguration.BuildDismissPopupConfig(warningMessage
            , "AppPermissionsPopupButtonLabel"
            , eUnaryPopupIntent.PERMISSIONS_WARNING);

        system.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.UNARY_POPUP, popupConfiguration));
    }

    /// <summary>
    /// Opens the non critical app permissions popup.
    /// </summary>
    /// <param name="system">The system.</param>
    /// <param name="zType">The type.</param>
    public static void OpenNonCriticalAppPermissionsPopup(EventProcessorSystem system, eAppPermissionType zType)
    {
        // Without device-settings compatibility only a dismiss-only popup is shown. Otherwise a
        // two-button popup lets the user go on to the request.
        if (!DevicePermissionsPlugin.CompatibleWithDeviceSettings())
        {
            OpenUnaryNonCriticalPopup(system, zType);
        }
        else
        {
            OpenBinaryNonCriticalPopup(system, zType);
        }
    }

    public static void OpenSystemPopup(EventProcessorSystem system, eAppPermissionType zType)
    {
        system.ProcessRequest(new OpenSystemPermissionPopupRequest(zType));
    }

    public static void OpenSystemSettings(EventProcessorSystem system)
    {
        system.ProcessRequest(new OpenDevicePermissionsRequest());
    }

    private static void OpenBinaryNonCriticalPopup(EventProcessorSystem system, eAppPermissionType zType)
    {
        BinaryPopupOverlayInitialConfiguration popupConfiguration = null;

        // Only STORAGE and MIC have a two-button configuration. INVALID and any other type return
        // without opening a popup.
        switch (zType)
        {
            case eAppPermissionType.STORAGE:
                popupConfiguration = BinaryPopupOverlayInitialConfiguration.BuildPhotosPermissionPopupConfig();
                break;
            case eAppPermissionType.MIC:
                popupConfiguration = BinaryPopupOverlayInitialConfiguration.BuildMicPermissionPopupConfig();
                break;
            case eAppPermissionType.INVALID:
            default:
                return;
        }

        system.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.BINARY_POPUP, popupConfiguration));
    }

    private static void OpenUnaryNonCriticalPopup(EventProcessorSystem system, eAppPermissionType zType)
    {
        string warningMessage = GetNonCriticalPermissionPopupWarningMessage(zType);

        var popupConfiguration = UnaryPopupOverlayInitialConfiguration.BuildDismissPopupConfig(warningMessage
            , "AppPermissionsPopupButtonLabel"
            , eUnaryPopupIntent.PERMISSIONS_WARNING);

        system.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.UNARY_POPUP, popupConfiguration));
    }

    /// <summary>
    ///     Get the message to show depending on whether this is the first time global app permissions have been shown.
    /// </summary>
    /// <returns>Returns a localised string</returns>
    private static string GetAppPermissionsPopupWarningMessage()
    { 
        var result = string.Empty;

        // StartQueue increments this counter after the popup is requested. The very first showing
        // reads 0 and gets the first-time key.
        bool subsequentViewing = SingletonMonoBehaviour<StateManager>.Instance.PermissionsState.NumTimesSeenAppPopup
            > 0;

        if (subsequentViewing)
        {
            result = "AppPermissionsPopupMessageAndroidRepeat";
        }
        else
        {
            result = "AppPermissionsPopupMessageAndroidFirstTime";
        }

        return result;
    }

    /// <summary>
    ///     Get the message to show depending on required permission type.
    /// </summary>
    /// <param name="zType">The type.</param>
    /// <returns>Localisation key</returns>
    private static string GetNonCriticalPermissionPopupWarningMessage(eAppPermissionType zType)
    {
        var result = string.Empty;

        // Types other than MIC and STORAGE leave the result as the empty string.
        switch (zType)
        {
            case eAppPermissionType.MIC:
                result = "AppPermissionsRequirementExplanationMicrophone";
                break;
            case eAppPermissionType.STORAGE:
                result = "AppPermissionsRequirementExplanationPhotoAccess";
                break;
        }

        return result;
    }
}
