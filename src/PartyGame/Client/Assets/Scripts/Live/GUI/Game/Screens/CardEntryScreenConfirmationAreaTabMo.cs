/*
 * Serializable GuiViewTabletMobileReference to a CardEntryScreenConfirmationArea, read through
 * Value.
 */
using System;

[Serializable]
public class CardEntryScreenConfirmationAreaTabMo : GuiViewTabletMobileReference<CardEntryScreenConfirmationArea>
{

}
