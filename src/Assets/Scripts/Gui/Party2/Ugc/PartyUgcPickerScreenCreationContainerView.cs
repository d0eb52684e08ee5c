/*
 * Splits the player's complete UGC creations into two lists, those with a positive party-game use
 * count and those never used, each sorted newest first, and feeds each list to its own creation
 * area view. BeforeFirstRefresh has to run before RefreshView, because it builds the lists that
 * RefreshView reads. It also switches off layout for an area whose list is empty and hides that
 * area. RefreshView hands each non-empty area the desired width minus this list's side spacing.
 * GenerateCreationLists can be called again later to rebuild both lists from a new set of IDs
 * flagged as new.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A collection of created party UGC creations, split into
/// the creations that have never been used in a party game
/// and the creations that have already been used in a party game.
/// </summary>
public class PartyUgcPickerScreenCreationContainerView : GuiAutomaticLayoutList
{
    [SerializeField] PartyUgcPickerScreenCreationAreaView neverUsedCreationsList;
    [SerializeField] PartyUgcPickerScreenCreationAreaView usedCreationsList;

    List<PartyUgcPickerScreenViewCreationInfo> neverUsedCreations;
    List<PartyUgcPickerScreenViewCreationInfo> usedCreations;

    /// <summary>
    /// Both areas are registered as child elements of this layout list on Awake, which comes before
    /// any refresh.
    /// </summary>
    protected virtual void Awake()
    {
        RegisterChildElement(neverUsedCreationsList);
        RegisterChildElement(usedCreationsList);
    }

    /// <summary>
    /// Call this before the view gets refreshed for the first time, for setup that should only be done once.
    /// </summary>
    public void BeforeFirstRefresh(HashSet<string> zCreationsFlaggedAsNew)
    {
        GenerateCreationLists(zCreationsFlaggedAsNew);
        
        bool usedCreationsShouldShow = usedCreations.Count > 0;
        PerformBeforeFirstRefreshSetupOnCreationList(usedCreationsList, usedCreationsShouldShow);

        bool neverUsedCreationsShouldShow = neverUsedCreations.Count > 0;
        PerformBeforeFirstRefreshSetupOnCreationList(neverUsedCreationsList, neverUsedCreationsShouldShow);
    }

    public void RefreshView(float zDesiredWidth)
    {
        // Example: a desired width of 1000 with 20 of side space on each side leaves 960 for each
        // area.
        float totalWidthForCreationList = zDesiredWidth - leftSideSpace - rightSideSpace;

        // An empty list is skipped here, because its area was disabled and hidden in
        // BeforeFirstRefresh.
        if (usedCreations.Count > 0)
        {
            usedCreationsList.RefreshView(usedCreations, totalWidthForCreationList);
        }
        if (neverUsedCreations.Count > 0)
        {
            neverUsedCreationsList.RefreshView(neverUsedCreations, totalWidthForCreationList);
        }
    }

    static void PerformBeforeFirstRefreshSetupOnCreationList(PartyUgcPickerScreenCreationAreaView zCreationList, bool zShouldShow)
    {
        // With layout disabled, an empty area is left out of this list's layout as well as being
        // deactivated.
        zCreationList.LayoutEnabled = zShouldShow;
        zCreationList.gameObject.EnsureActive(zShouldShow);
        if (zShouldShow)
        {
            // Only a shown area works out its column count. A hidden area keeps its default of one
            // column.
            zCreationList.BeforeFirstRefresh();
        }
    }

    public void GenerateCreationLists(HashSet<string> zCreationsFlaggedAsNew)
    {
        var creations = StateManager.Instance.UGCState.CompleteCreations;
        usedCreations = new List<PartyUgcPickerScreenViewCreationInfo>();
        neverUsedCreations = new List<PartyUgcPickerScreenViewCreationInfo>();
        foreach (var creation in creations)
        {
            // isNew is true only when the creation's UGCId is in the given set.
            var viewInfo = new PartyUgcPickerScreenViewCreationInfo()
            {
                state = creation,
                isNew = zCreationsFlaggedAsNew.Contains(creation.UGCId)
            };
            // A creation moves to the used list once NumTimesUsedInPartyGame is above zero.
            if (creation.NumTimesUsedInPartyGame > 0)
            {
                usedCreations.Add(viewInfo);
            }
            else
            {
                neverUsedCreations.Add(viewInfo);
            }
        }

        // Both lists are sorted in place using the comparison on the creation state.
        usedCreations.Sort(PartyUgcPickerScreenViewCreationInfo.OrderNewestFirst);
        neverUsedCreations.Sort(PartyUgcPickerScreenViewCreationInfo.OrderNewestFirst);
    }
}
