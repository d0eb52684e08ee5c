/*
 * Holds the overlay states currently in the GUI, serialized as one list. Readers get a cached
 * read-only view. Changes go only through the explicit writable-interface methods, and each of
 * them rebuilds that view. Lookups scan the list in order and match by overlay type. IsOverlayOpen
 * also checks the transition phase of overlays that animate.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

[JsonObject(MemberSerialization.OptIn)]
public class GuiOverlayStateContainer : SaveableState, IWritableGuiOverlayStateContainer
{
    [JsonProperty]
    private List<GuiOverlayState> overlays;

    /// <summary>
    /// Not serialized. It wraps the live list and is rebuilt by CacheReadOnly after every add or
    /// remove.
    /// </summary>
    private ReadOnlyCollection<GuiOverlayState> readOnlyOverlays;

    public GuiOverlayStateContainer()
    {
        overlays = new List<GuiOverlayState>();

        CacheReadOnly();
    }

    public ReadOnlyCollection<GuiOverlayState> Overlays
    {
        get
        {
            return readOnlyOverlays;
        }
    }

    /// <summary>
    /// No check for an existing overlay of the same type, so duplicates can exist, and
    /// GetOverlayState then returns the earliest one.
    /// </summary>
    void IWritableGuiOverlayStateContainer.AddOverlayState(GuiOverlayState zNewOverlayState)
    {
        overlays.Add(zNewOverlayState);

        CacheReadOnly();
    }

    void IWritableGuiOverlayStateContainer.RemoveOverlayStatesOfType(eGuiOverlayType zOverlayType)
    {
        // Removes every entry with this type, not just the first.
        overlays.RemoveAll(p => p.OverlayType == zOverlayType);

        CacheReadOnly();
    }

    /// <summary>
    /// Linear scan that returns the first state whose type matches, or null when none does.
    /// </summary>
    public GuiOverlayState GetOverlayState(eGuiOverlayType zOverlayType)
    {
        for(int i = 0; i < overlays.Count; ++i)
        {
            if(overlays[i].OverlayType == zOverlayType)
            {
                return overlays[i];
            }
        }
        return null;
    }

    public bool DoesOverlayStateExist(eGuiOverlayType zOverlayType)
    {
        for(int i = 0; i < overlays.Count; ++i)
        {
            if(overlays[i].OverlayType == zOverlayType)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsOverlayOpen(eGuiOverlayType zOverlayType)
    {
        GuiOverlayState state = GetOverlayState(zOverlayType);
        if(state == null)
        {
            return false;
        }

        // A plain GuiOverlayState counts as open whenever it is present. A transitioning one
        // counts as open only while its phase type is IN or NONE, so any other phase type returns
        // false.
        TransitioningGuiOverlayState currentState = state as TransitioningGuiOverlayState;
        if (currentState != null && currentState.TransitionPhase.GetTransitionType() != eTransitionType.IN && currentState.TransitionPhase.GetTransitionType() != eTransitionType.NONE)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// True if at least one transitioning overlay reports IsMidTransition. Plain overlays are
    /// ignored, the loop does not stop early, and an empty list gives false.
    /// </summary>
    public bool AreAnyOverlayCurrentlyTransition()
    {
        bool retVal = false;
        foreach (GuiOverlayState overlayState in overlays)
        {
            TransitioningGuiOverlayState currState = overlayState as TransitioningGuiOverlayState;
            if (currState != null && currState.IsMidTransition)
            {
                retVal = true;
            }
        }

        return retVal;
    }

    private void CacheReadOnly()
    {
        readOnlyOverlays = overlays.AsReadOnly();
    }
}
