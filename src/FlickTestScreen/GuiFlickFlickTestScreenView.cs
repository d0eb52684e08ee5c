/*
 * Flick view for one card on the flick test screen. Touches are dropped unless the flick test
 * screen is current and its CurrentCardId matches this card. Depth raises the selected card above
 * the rest, and ResetPosition puts the card back ready to be dragged.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuiFlickFlickTestScreenView : GuiFlickConfirmImageView
{
    private int CardId;

    public void SetCardId(int zCardId)
    {
        CardId = zCardId;
    }

    protected override void HandleLatestTouches(List<ScreenTouch> zLatestTouches)
    {
        if (SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType != eGuiScreenType.FLICK_TEST)
        {
            return;
        }


        FlickTestScreenState flickTestScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as FlickTestScreenState;
        if (CardId != flickTestScreenState.CurrentCardId)
        {
            // Clearing the list, rather than returning, still lets the base run with no touches.
            zLatestTouches.Clear();
        }
        base.HandleLatestTouches(zLatestTouches);
    }

    public void RefreshView(bool zIsSelected)
    {
        // Depth 30 for the selected card and 5 otherwise, so the selected card draws above the
        // others.
        GetComponent<UIWidget>().depth = zIsSelected ? 30 : 5;
    }

    public void ResetPosition()
    {
        transform.localPosition = OriginalPosition;
        FlickState = eFlickState.WAITING_TO_BE_DRAGGED;
    }
}
