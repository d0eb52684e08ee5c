/*
 * Serializable wrapper that holds the ticket view type as a tablet/mobile reference field.
 */
using System;

[Serializable]
public class PassPlayFinishedDrawingScreenTicketViewTabMo : GuiViewTabletMobileReference<PassPlayFinishedDrawingScreenTicketView> { }
