/*
 * View for the party UGC picker screen. On the first refresh it gathers the IDs of creations
 * modified since TimePickerLastOpened as new, raises the opened event with the current time, and
 * sets up the creation container with that set. Each RefreshView clears the chosen creation's new
 * flag (rebuilding the lists), widens the scrolling panel to the screen, caps the container width
 * at maxContainerWidth and centres it, and lays the container out. After that it moves the bottom
 * padding under the container and refreshes visibility against the visible panel rect. LastRefresh
 * removes the textures of complete drawing creations from DebugTextureProvider.
 */
using System.Collections.Generic;
using UnityEngine;

public class PartyUgcPickerScreenView : GuiTransitioningScreenView<PartyUgcPickerScreenState>
{
    [SerializeField] PartyUgcPickerScreenCreationContainerView creationContainer;
    [SerializeField] GuiScrollView scrollView;
    [SerializeField] Transform bottomPadding;
    [SerializeField] int maxContainerWidth = 1340;
    [SerializeField] SlidingPanelViewTabMo confirmationArea;
    [SerializeField] GameObject templateContainer;

    /// <summary>
    /// Taken from the scroll view's GameObject in Awake.
    /// </summary>
    GuiScrollingBackgroundAffectorView bgAffector;

    /// <summary>
    /// Filled on each BeforeFirstRefresh. It only shrinks afterwards, as creations are chosen.
    /// </summary>
    HashSet<string> cacheForCreationsFlaggedAsNew = new HashSet<string>();

    public override eGuiScreenType ScreenType
    {
        get { return eGuiScreenType.PARTY_UGC_PICKER; }
    }

    protected override void Awake()
    {
        base.Awake();
        bgAffector = scrollView.GetComponent<GuiScrollingBackgroundAffectorView>();
        templateContainer.EnsureActive(false);
    }

    public override void BeforeFirstRefresh()
    {
        base.BeforeFirstRefresh();
        // The set is built before the opened event is raised and before the container reads it.
        CacheNewUgcIds();

        inputEvent.Trigger(new PartyUgcPickerScreenOpenedEventArgs(System.DateTime.Now));

        creationContainer.BeforeFirstRefresh(cacheForCreationsFlaggedAsNew);

        bgAffector.BeforeFirstRefresh();
        // Scrolling is reset before the background records its original position, so that position
        // matches the reset scroll.
        scrollView.ResetPosition();
        bgAffector.SetOriginalPosition();

        confirmationArea.Value.RefreshView(false, true);
    }

    public override void RefreshView(PartyUgcPickerScreenState zScreenState)
    {
        // Choosing a creation clears its new flag before the layout below runs.
        EnsureChosenUgcIsNotInCachedNewSet(zScreenState.ChosenUgcCreationId);
        
        UIPanel screenUiPanel = GetComponentInParent<UIPanel>();

        float screenWidth = GuiLayoutHelper.MeasureScreenWidth(screenUiPanel, transform);
        SetScrollingPanelWidth(screenWidth);

        float horizontalPaddingOnLeftSide = 0f;
        float containerWidth = screenWidth;
        // Example: a screen width of 1600 with a max of 1340 gives (1600 - 1340) / 2 = 130 of left
        // padding and a container of 1340, centred. At 1340 or less there is no padding.
        if (containerWidth > maxContainerWidth)
        {
            horizontalPaddingOnLeftSide = (containerWidth - maxContainerWidth) / 2;
            containerWidth = maxContainerWidth;
        }
        MoveContainerToLeftHandSide(horizontalPaddingOnLeftSide);

        creationContainer.RefreshView(containerWidth);
        // Passing true lays children out only if they are dirty.
        creationContainer.RefreshLayout(true);

        // Runs after layout, because it reads the container's laid-out min corner.
        PositionBottomPadding();

        Rect screenVisibleRect = GuiLayoutHelper.MeasurePanelRect(screenUiPanel);
        // Visibility is checked only after the final positions are known.
        creationContainer.RefreshVisibilityBasedOnRect(screenVisibleRect);

        // The first argument follows HasChosenUgc. BeforeFirstRefresh passed false, true instead.
        confirmationArea.Value.RefreshView(zScreenState.HasChosenUgc, false);

        base.RefreshView(zScreenState);
    }

    public override void LastRefresh()
    {
        base.LastRefresh();
        HackClearUgcTextures();
    }

    void EnsureChosenUgcIsNotInCachedNewSet(string zChosenUgcCreationId)
    {
        // Invalid IDs and IDs not in the set are ignored, so the lists are rebuilt only when a
        // flag is actually removed.
        if (UgcHelper.IsUgcGuidValid(zChosenUgcCreationId) && cacheForCreationsFlaggedAsNew.Contains(zChosenUgcCreationId))
        {
            cacheForCreationsFlaggedAsNew.Remove(zChosenUgcCreationId);
            creationContainer.GenerateCreationLists(cacheForCreationsFlaggedAsNew);
        }
    }

    void MoveContainerToLeftHandSide(float zHorizontalPadding)
    {
        UIPanel screenUiPanel = GetComponentInParent<UIPanel>();
        // With no parent UIPanel, the container keeps its current position.
        if (screenUiPanel != null)
        {
            Vector3[] panelSides = screenUiPanel.GetSides(transform);
            // The first entry of GetSides, taken in this transform's space, is used as the left
            // edge.
            Vector3 leftSide = panelSides[0];
            Vector3 localPosOfContainer = creationContainer.transform.localPosition;
            localPosOfContainer.x = leftSide.x + zHorizontalPadding;
            creationContainer.transform.localPosition = localPosOfContainer;
        }
    }

    void SetScrollingPanelWidth(float zWidth)
    {
        UIPanel scrollingPanel = scrollView.panel;
        // The clip region's x, y and height are kept, and only the width changes.
        scrollingPanel.SetRect(scrollingPanel.baseClipRegion.x, scrollingPanel.baseClipRegion.y, zWidth, scrollingPanel.height);
    }

    void PositionBottomPadding()
    {
        // Measured in bottomPadding's parent space so the result can go straight into its
        // localPosition.
        float yCornerOfContainer = creationContainer.GetMinCorner(bottomPadding.parent).y;
        Vector3 newLocalPosition = bottomPadding.localPosition;
        newLocalPosition.y = yCornerOfContainer;
        bottomPadding.localPosition = newLocalPosition;
    }

    void CacheNewUgcIds()
    {
        cacheForCreationsFlaggedAsNew.Clear();
        UGCState ugcState = StateManager.Instance.UGCState;

        System.DateTime  timeWePreviouslyOpenedPicker = UGCDateTime.AsDateTime(ugcState.TimePickerLastOpened);

        for (int i = 0; i < ugcState.CompleteCreations.Count; i++)
        {
            UgcCompleteCreationState ugcCompleteCreationState = ugcState.CompleteCreations[i];

            System.DateTime thisCompleteCreationLastModified = UGCDateTime.AsDateTime(ugcCompleteCreationState.LastModified);

            // Only a strictly later LastModified flags a creation. An equal time does not.
            if (thisCompleteCreationLastModified > timeWePreviouslyOpenedPicker)
            {
                cacheForCreationsFlaggedAsNew.Add(ugcCompleteCreationState.UGCId);
            }
        }
    }

    void HackClearUgcTextures()
    {
        UGCState ugcState = SingletonMonoBehaviour<StateManager>.Instance.UGCState;
        var completedDrawings = ugcState.GetCompleteCreationsOfType(eUgcChallengeType.DRAWING);
        List<string> ids = new List<string>();
        for (int i = 0; i < completedDrawings.Count; i++)
        {
            // Entries that are not UgcCompleteDrawingCreationState are skipped. The rest are
            // removed in one batch.
            UgcCompleteDrawingCreationState creationState = completedDrawings[i] as UgcCompleteDrawingCreationState;
            if (creationState != null)
            {
                ids.Add(creationState.DrawingId);
            }
        }
        DebugTextureProvider textureProvider = SingletonMonoBehaviour<DebugTextureProvider>.Instance;
        textureProvider.RemoveTexturesBatch(ids);
    }
}
