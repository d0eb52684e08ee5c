/*
 * Flick-confirm view for the quick-draw photo card that ignores touches unless the party game is
 * in a photo-taking state.
 */
using System.Collections.Generic;

public class GuiFlickQuickDrawTakePhotoPolaroidScreenView : GuiFlickSoundConfirmView
{
    protected override void HandleLatestTouches(List<ScreenTouch> zLatestTouches)
    {
        if (CanFlick() == false)
        {
            // Clearing rather than returning early still lets the base process an empty touch set.
            zLatestTouches.Clear();
        }

        base.HandleLatestTouches(zLatestTouches);
    }

    private bool CanFlick()
    {
        switch (StateManager.Instance.AppState.PartyGameState.GameState)
        {
            case PartyGameState.ePartyGameState.DRAWING_TAKE_PHOTO:
            case PartyGameState.ePartyGameState.QUICK_DRAW_PHOTO:
                return true;
            default:
                return false;
        }
    }
}
