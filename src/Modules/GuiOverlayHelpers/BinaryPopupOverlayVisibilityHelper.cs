/// <summary>
/// Decides whether the binary popup forces itself onto an upcoming screen and, when it does, which
/// configuration the popup starts with.
/// </summary>
public static class BinaryPopupOverlayVisibilityHelper
{
	public static eGuiScreenOverlaySupportType IsBinaryPopupSupportedByScreen(eGuiScreenType zScreenType, GuiScreenInitialConfiguration zInitialConfiguration, out BinaryPopupOverlayInitialConfiguration zOverlayInitialConfig)
	{
		zOverlayInitialConfig = null;
		// Only the confirm-profile screen with UGC enabled can force the popup. The suggestion
		// depends on which new creations the player has: both give the either-type config, and
		// just one gives the matching config. For example, a new drawing and no new writing yields
		// the drawing config. Every other case returns SUPPORTED_IF_OPEN with a null config.
		if (zScreenType == eGuiScreenType.CONFIRM_PROFILE && SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.UgcEnabled == eUgcEnabledState.ENABLED)
		{
			bool zNewDrawingFound;
			bool zNewWritingFound;
			UgcHelper.CheckIfPlayerHasNewCreations(SingletonMonoBehaviour<StateManager>.Instance.UGCState, out zNewDrawingFound, out zNewWritingFound);
			if (zNewDrawingFound)
			{
				if (zNewWritingFound)
				{
					zOverlayInitialConfig = BinaryPopupOverlayInitialConfiguration.BuildSuggestAttachEitherUgcPopupConfig();
					return eGuiScreenOverlaySupportType.FORCE_APPEAR;
				}
				zOverlayInitialConfig = BinaryPopupOverlayInitialConfiguration.BuildSuggestAttachDrawingUgcPopupConfig();
				return eGuiScreenOverlaySupportType.FORCE_APPEAR;
			}
			if (zNewWritingFound)
			{
				zOverlayInitialConfig = BinaryPopupOverlayInitialConfiguration.BuildSuggestAttachWritingUgcPopupConfig();
				return eGuiScreenOverlaySupportType.FORCE_APPEAR;
			}
		}
		return eGuiScreenOverlaySupportType.SUPPORTED_IF_OPEN;
	}
}
