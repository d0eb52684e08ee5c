/*
 * Flick-confirm view for text entry. It holds back an ongoing touch until it has moved at least
 * MOVEMENT_THRESHOLD from where the gesture began. Touches that start a gesture, and empty touch
 * lists, go straight to the base handler.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuiFlickTextEntryScreenView : GuiFlickSoundConfirmView
{
    private static float MOVEMENT_THRESHOLD = 50f;

    private Vector2 lastTouchPosition;
    private float diff;

    protected override void HandleLatestTouches(List<GuiAbstractTouchableElementView.ScreenTouch> zLatestTouches)
    {
        if (zLatestTouches.Count > 0 && zLatestTouches[0].IsValidForNewGestures)
        {
            lastTouchPosition = zLatestTouches[0].ScreenPosition;
        }
        else if (zLatestTouches.Count > 0 && currentTouch != null)
        {
            // The distance is measured from the gesture's start, not the previous frame. From
            // (100,200), a touch at (130,230) is about 42.4 away and is swallowed, while one at
            // (140,240) is about 56.6 away and passes.
            diff = Vector2.Distance(lastTouchPosition, zLatestTouches[0].ScreenPosition);
            if (diff < MOVEMENT_THRESHOLD)
            {
                return;
            }
        }

        base.HandleLatestTouches(zLatestTouches);
    }
}
