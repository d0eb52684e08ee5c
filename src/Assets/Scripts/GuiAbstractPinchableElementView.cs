/*
 * Turns each frame's touches into at most two finger-tracked pins and reports changes in them to
 * subclasses. HandleLatestTouches, called by the base class every frame, first carries each held
 * pin forward to its finger's new position, then fills free slots up to two from touches allowed
 * to start gestures, and finally sorts the result. A different set of fingers goes to
 * HandleNumPinsChanged, the same set to HandlePinsMoved, and an empty result after pins were held
 * to HandleAllPinsReleased. insertedScreenPins holds the previous frame's pins and is replaced by
 * the new list on each change or move.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class GuiAbstractPinchableElementView : GuiAbstractTouchableElementView
{
    /// <summary>
    /// Pairs a finger id with a screen position; it is never updated, so a fresh Pin is built each
    /// frame a finger is tracked.
    /// </summary>
    [Serializable] protected class Pin
    {
        private int sourceFingerId;
        private Vector2 position;

        public Pin( int zSourceFingerId, Vector2 zPosition )
        {
            sourceFingerId = zSourceFingerId;
            position = zPosition;
        }

        public int SourceFingerId
        {
            get
            {
                return sourceFingerId;
            }
        }

        public Vector2 Position
        {
            get
            {
                return position;
            }
        }
    }

    /// <summary>
    /// Pins accepted on the previous frame, compared against each new frame's result;
    /// DetermineNewPins never yields more than two.
    /// </summary>
    List<Pin> insertedScreenPins = new List<Pin>();

    protected GuiAbstractPinchableElementView()
    {
    }

    private bool PinsAreIn
    {
        get
        {
            return NumPinsIn > 0;
        }
    }

    private int NumPinsIn
    {
        get
        {
            return insertedScreenPins.Count;
        }
    }

    /// <summary>
    /// Runs on the first touch and whenever a finger joins, leaves or is swapped; an override that
    /// skips base leaves the stored pins stale for the next comparison.
    /// </summary>
    protected virtual void HandleNumPinsChanged( List<Pin> zNewScreenPins )
    {
        insertedScreenPins = zNewScreenPins;

        RegisterInteractionThisFrame();
        StartBlockingInteraction();
    }

    protected virtual void HandlePinsMoved( List<Pin> zNewScreenPins )
    {
        insertedScreenPins = zNewScreenPins;
        RegisterInteractionThisFrame();
    }

    /// <summary>
    /// Clear empties the list in place, and that list is the same object last handed to
    /// HandleNumPinsChanged or HandlePinsMoved, so a subclass still holding it sees it emptied too.
    /// </summary>
    protected virtual void HandleAllPinsReleased()
    {
        insertedScreenPins.Clear();

        StopBlockingInteraction();
    }

    /// <summary>
    /// Disabling stops Update, so without this release a pinch in progress would keep interaction
    /// blocked.
    /// </summary>
    protected override void HandleDisabled()
    {
        base.HandleDisabled();

        if( PinsAreIn )
        {
            ForceReleaseAllPins();
        }
    }

    /// <summary>
    /// Sealed so subclasses react only through the three pin handlers, never to raw touches.
    /// </summary>
    protected sealed override void HandleLatestTouches( List<ScreenTouch> zLatestTouches )
    {
        List<Pin> newPins = DetermineNewPins( zLatestTouches );
        ProcessNewPins( newPins );
    }

    private void ForceReleaseAllPins()
    {
        HandleAllPinsReleased();
    }

    /// <summary>
    /// Removes matched touches from zScreenTouches, so the second loop only sees unclaimed fingers.
    /// Example: pins for fingers 3 and 7, touches for 7 and a just-begun 9 give pins [7, 9], and
    /// pin 3 is dropped.
    /// </summary>
    private List<Pin> DetermineNewPins( List<ScreenTouch> zScreenTouches )
    {
        List<Pin> resultingPins = new List<Pin>();

        // First we find the existing touch positions for each pin
        foreach( Pin thisPin in insertedScreenPins )
        {
            // find a touch that matches the existing pin and add it in the pin's new position
            int correspondingTouchIndex = zScreenTouches.FindIndex( ( ScreenTouch t ) => t.FingerId == thisPin.SourceFingerId );
            // A pin whose finger is gone is dropped; touches in the Ended phase still arrive, so a
            // pin lasts through its finger's final frame.
            if( correspondingTouchIndex >= 0 )
            {
                resultingPins.Add( new Pin( thisPin.SourceFingerId, zScreenTouches[correspondingTouchIndex].ScreenPosition ) );
                zScreenTouches.RemoveAt( correspondingTouchIndex );
            }
        }

        // Then we add any new pins with valid touches until we have two, or run out of valid touches
        foreach( ScreenTouch t in zScreenTouches )
        {
            if( resultingPins.Count >= 2 )
            {
                break;
            }

            // Only touches that just began over the collider can start pins, so a finger already
            // down that missed a slot never becomes a pin later.
            if( t.IsValidForNewGestures )
            {
                resultingPins.Add( new Pin( t.FingerId, t.ScreenPosition ) );
            }
        }

        return resultingPins;
    }

    private void ProcessNewPins( List<Pin> zNewScreenPins )
    {
        int numPins = zNewScreenPins.Count;
        if( numPins > 0 )
        {
            // The comparison ignores order, so the same fingers listed differently count as a
            // move, not a change.
            bool pinCountChanged = CheckForPinMismatch( insertedScreenPins, zNewScreenPins );
            if( pinCountChanged )
            {
                HandleNumPinsChanged( zNewScreenPins );
            }
            else
            {
                HandlePinsMoved( zNewScreenPins );
            }
        }
        else if( PinsAreIn )
        {
            // Fires only on the first empty frame after pins were held; later empty frames do
            // nothing.
            HandleAllPinsReleased();
        }
    }

    /// <summary>
    /// Plain average of pin positions; pins at (0,0) and (100,50) give (50,25), and an empty list
    /// returns zero instead of dividing by zero.
    /// </summary>
    protected static Vector2 CalculateCentrePointOfPins( List<Pin> zPins )
    {
        if( zPins.Count == 0 )
        {
            return Vector2.zero;
        }

        Vector2 averagedPinPosition = Vector2.zero;
        foreach( Pin thisPin in zPins )
        {
            averagedPinPosition += thisPin.Position;
        }

        return averagedPinPosition / zPins.Count;
    }

    /// <summary>
    /// True when the counts differ or a finger in zPins has no match in zOtherPins; with equal
    /// counts and distinct finger ids per list, this one-way check covers both directions.
    /// </summary>
    private static bool CheckForPinMismatch( List<Pin> zPins, List<Pin> zOtherPins )
    {
        if( zPins.Count != zOtherPins.Count )
        {
            return true;
        }

        foreach( Pin thisPin in zPins )
        {
            bool thisPinIsNotPresent = !zOtherPins.Exists( ( Pin p ) => p.SourceFingerId == thisPin.SourceFingerId );
            if( thisPinIsNotPresent )
            {
                return true;
            }
        }

        return false;
    }
}
