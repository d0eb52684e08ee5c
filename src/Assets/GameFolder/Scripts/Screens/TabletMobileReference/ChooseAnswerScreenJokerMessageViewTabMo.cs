/*
 * Serializable, non-generic tablet/mobile view reference for the joker message view, adding no
 * members.
 */
using System;

[Serializable]
public class ChooseAnswerScreenJokerMessageViewTabMo : GuiViewTabletMobileReference<ChooseAnswerScreenJokerMessageView>
{
}
