/*
 * Flick confirm view that ignores touches unless the party game is in the MIMIC_PHOTO state. It
 * empties the touch list and then still calls the base handler, so the base runs but sees no
 * touches.
 */
using System.Collections.Generic;

public class GuiFlickMimicPhotoScreenView : GuiFlickSoundConfirmView
{
    protected override void HandleLatestTouches(List<GuiAbstractTouchableElementView.ScreenTouch> zLatestTouches)
    {
        if(CanFlick() == false)
        {
            zLatestTouches.Clear();
        }

        base.HandleLatestTouches(zLatestTouches);
    }

    private bool CanFlick()
    {
        PartyGameState.ePartyGameState gameState = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.GameState;

        // Every state other than MIMIC_PHOTO falls through to false.
        if(gameState != PartyGameState.ePartyGameState.MIMIC_PHOTO)
        { }
        else
        {
            return true;
        }

        return false;
    }
}
