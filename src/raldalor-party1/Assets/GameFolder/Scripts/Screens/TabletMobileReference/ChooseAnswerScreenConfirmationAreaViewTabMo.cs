/*
 * Serializable, non-generic tablet/mobile view reference for the confirmation area view, adding no
 * members.
 */
using System;

[Serializable]
public class ChooseAnswerScreenConfirmationAreaViewTabMo : GuiViewTabletMobileReference<ChooseAnswerScreenConfirmationAreaView>
{
}
