using UnityEngine;

/// <summary>
/// Meant for data retrieving, this class allows one to easily access the relevant DrawingTicketView.
/// </summary>
[System.Serializable]
public class DrawingTicketViewTabMo : GuiViewTabletMobileReference<DrawingTicketView>
{
}
