/*
 * Drives the create hub's scroll panel. While no valid creation id is passed, the scroll view
 * behaves normally and is sprung back within its bounds once motion stops. When a valid id is
 * passed, the spring is disabled and the view autoscrolls toward that creation over movementTime
 * seconds, eased by scrollMovementCurve. The target is found by summing local positions down the
 * browse view, scenario, challenge and creation views. Each call with an unchanged id subtracts
 * Time.deltaTime, so RefreshView assumes one call per frame. While the view moves, every child
 * except drag-scroll remotes is blocked from interaction.
 */
using UnityEngine;

public class UgcCreateHubScreenScrollView : GuiInteractiveElementViewContainer
{
    [SerializeField]
    private UgcCreateHubBrowseView browseView;

    [SerializeField]
    private GuiScrollView scrollView;
    [SerializeField]
    private AnimationCurve scrollMovementCurve;
    [SerializeField]
    private GameObject bottomPadding;
    /// <summary>
    /// Momentum magnitude below which the scroll view counts as settled; it is compared squared
    /// against sqrMagnitude to avoid a square root.
    /// </summary>
    [SerializeField]
    private float momentumLimit;

    /// <summary>
    /// Length of one autoscroll in seconds; it is also the divisor that normalises the remaining
    /// time in CalculateLerpAmount.
    /// </summary>
    [SerializeField]
    private float movementTime = 2.5f;

    private string currentUgcId;
    /// <summary>
    /// Set when a valid id arrives while the current id is null or empty. It makes the next move
    /// jump straight to the target, and it counts as moving until that jump is made.
    /// </summary>
    private bool forceMovement;
    private float timeLeftAutoscrolling;

    private GuiScrollingBackgroundAffectorView bgAffector;

    /// <summary>
    /// These two flags run a two-step settle after an autoscroll. A valid id clears
    /// restrictedBounds. Once motion stops, bounds are restricted and updatedAfterBoundRestriction
    /// is cleared. On a later still call, UpdatePosition runs once and the flag is set again.
    /// </summary>
    private bool restrictedBounds = true;
    private bool updatedAfterBoundRestriction = true;

    protected override bool IsChildInteractionBlocked(IGuiInteractiveElement zChild)
    {
        bool isMoving = IsScrollViewMoving();

        // Drag-scroll remotes stay interactive so the user can keep dragging while the view is
        // moving.
        if (isMoving && !(zChild is GuiDragScrollRemoteInteractiveElement))
        {
            return true;
        }

        return base.IsChildInteractionBlocked(zChild);
    }

    public bool IsScrollViewMoving()
    {
        // This is the magnitude of which we always have motion of, so when thing settle it does not come to zero
        bool hasScrollMomentum = scrollView.currentMomentum.sqrMagnitude >= momentumLimit * momentumLimit;
        bool isScrollViewBeingDragged = scrollView.isDragging;

        // forceMovement keeps the view reported as moving during the frame it was requested, even
        // when there is no drag or momentum.
        return isScrollViewBeingDragged || hasScrollMomentum || forceMovement;
    }

    protected override void Awake()
    {
        base.Awake();

        // The background affector is expected on the same GameObject as browseView.
        bgAffector = browseView.GetComponent<GuiScrollingBackgroundAffectorView>();
    }

    /// <summary>
    /// Puts the background and scroll view back at their starting positions with zero momentum, so
    /// the first refresh starts at rest.
    /// </summary>
    public void BeforeFirstRefresh()
    {
        bgAffector.BeforeFirstRefresh();
        bgAffector.SetOriginalPosition();

        ResetScrollView();
        scrollView.currentMomentum = Vector3.zero;
    }

    public void RefreshView(string zCurrentUgcId)
    {
        SetBottomPadding();

        if (!UgcHelper.IsUgcGuidValid(zCurrentUgcId))
        {
            // This block reads the flag that the restriction block below clears, so the position
            // update always falls on a later call than the restriction.
            if(restrictedBounds && !updatedAfterBoundRestriction && !IsScrollViewMoving())
            {
                scrollView.UpdatePosition();
                updatedAfterBoundRestriction = true;
            }

            if (!restrictedBounds && !IsScrollViewMoving())            
            {
                scrollView.RestrictWithinBounds(true);
                restrictedBounds = true;
                updatedAfterBoundRestriction = false;
            }

            // Storing the invalid id means the next valid id counts as a change and restarts the
            // autoscroll timer.
            if (currentUgcId != zCurrentUgcId)
            {
                currentUgcId = zCurrentUgcId;
            }
        }
        else
        {
            restrictedBounds = false;
            // The spring is disabled on every call with a valid id, so bound restriction cannot
            // pull against the autoscroll.
            scrollView.DisableSpring();

            // The forced jump happens only when the current id is null or empty, not when it holds
            // some other invalid string.
            if (string.IsNullOrEmpty(currentUgcId))
            {
                forceMovement = true;
            }

            if (currentUgcId != zCurrentUgcId)
            {
                currentUgcId = zCurrentUgcId;
                // Each new target resets the countdown, so switching creations mid-scroll starts a
                // full movementTime-long ease from the current position.
                timeLeftAutoscrolling = movementTime;
            }
            else
            {
                timeLeftAutoscrolling -= Time.deltaTime;
            }

            MoveScrollView(zCurrentUgcId);
        }
    }

    public void SetBottomPadding()
    {
        // The padding sits at the bottom of the scenario list: container y plus list y minus list
        // height. For example, 0 + (-100) - 900 places it at -1000.
        float bottomOfContentsToParent = browseView.ScenarioList.LocalHeight;
        float contentsContainerPositionY = browseView.transform.localPosition.y;
        float contentsPositionY = browseView.ScenarioList.transform.localPosition.y;
        float contentsTotalPositionY = contentsContainerPositionY + contentsPositionY;
        Vector2 bottomPaddingPosition = Vector2.zero;
        bottomPaddingPosition.y = contentsTotalPositionY;
        bottomPaddingPosition.y -= bottomOfContentsToParent;
        bottomPadding.transform.localPosition = bottomPaddingPosition;
    }

    public void SetPanelWidth(float zWidth)
    {
        var panel = scrollView.panel;
        // Keeps the clip region's x, y and height, and replaces only the width.
        scrollView.panel.SetRect(panel.baseClipRegion.x, panel.baseClipRegion.y, zWidth, panel.height);
    }

    public void ResetScrollToTutorialPosition()
    {
        scrollView.currentMomentum = Vector3.zero;
        ResetScrollView();
    }

    private void ResetScrollView()
    {
        scrollView.ResetPosition();
    }

    private void MoveScrollView(string zCurrentUgcId)
    {
        Vector2 scrollDestination = GetUgcCreationsPosition(zCurrentUgcId);
        // The destination is the creation's offset inside the content, so the scroll transform
        // must move by its negative to bring it into view.
        float shouldY = -scrollDestination.y;
        Vector3 scrollPosition = scrollView.transform.localPosition;
        float scrollYPosition = scrollPosition.y;

        if (forceMovement)
        {
            scrollPosition.y = shouldY;
            forceMovement = false;
            timeLeftAutoscrolling = 0f;
        }
        else
        {
            // This is an exact float comparison: once a lerp lands on the target, later calls
            // return early without touching the transform or the scrollbars.
            if (scrollYPosition == shouldY)
            {
                return;
            }
            scrollPosition.y = CalculateLerpAmount(scrollYPosition, shouldY, timeLeftAutoscrolling);
        }

        scrollView.transform.localPosition = scrollPosition;

        // The transform is moved directly, so the panel's clip offset must follow; otherwise the
        // visible region would shift with the content.
        UpdateScrollOffset(scrollPosition);

        scrollView.UpdateScrollbars();
    }

    /// <summary>
    /// Lerps from the current position each frame, not from the start, so the easing compounds.
    /// With movementTime 2.5 and 2.0 seconds left, the remaining fraction is 0.8 and the elapsed
    /// fraction 0.2, so the position moves curve(0.2) of the remaining gap. At 0 seconds left, t is
    /// curve(1), which reaches the target only if the curve ends at 1.
    /// </summary>
    private float CalculateLerpAmount(float zScrollYPosition, float zShouldY, float zTimeLeftInMovement)
    {
        // movementTime - timeLeftAutoscrolling is ~= time spent in movement
        // we want to normalise it so it lerps over time
        float normalisedTimeLeft = Mathf.Clamp01(zTimeLeftInMovement / movementTime);
        float normalisedCurrentTime = 1 - normalisedTimeLeft;
        float evalutedCurveTime = scrollMovementCurve.Evaluate(normalisedCurrentTime);
        float lerpedValue = Mathf.Lerp(zScrollYPosition, zShouldY, evalutedCurveTime);

        return lerpedValue;
    }

    private void UpdateScrollOffset(Vector3 zScrollPosition)
    {
        Vector2 currentClipOffset = scrollView.panel.clipOffset;
        Vector2 currentScrollRegion = scrollView.panel.baseClipRegion;
        // An offset of -y minus the region's y cancels the transform move, so the clipped area
        // stays fixed on screen while the content scrolls.
        currentClipOffset.y = -zScrollPosition.y - currentScrollRegion.y;
        scrollView.panel.clipOffset = currentClipOffset;
    }

    private Vector2 GetUgcCreationsPosition(string zUgcId)
    {
        Vector3 localPositions = browseView.transform.localPosition;
        localPositions += browseView.ScenarioList.transform.localPosition;

        // The creation's challenge decides which scenario and challenge sections are searched for
        // its cell.
        UgcCompleteCreationState challengeState = SingletonMonoBehaviour<StateManager>.Instance.UGCState.GetCompleteCreation(zUgcId);
        localPositions += GetScenarioPosition(challengeState);

        return localPositions;
    }

    private Vector3 GetScenarioPosition(UgcCompleteCreationState zChallengeState)
    {
        Scenario.eScenarioType typeScenario = SingletonMonoBehaviour<UGCChallengeDataList>.Instance.GetChallenge(zChallengeState.ChallengeId).Scenario;
        Vector3 localPositions = new Vector3();

        // Offsets from every scenario view whose scenario matches are added. If none matches, the
        // result is zero, and the target falls back to the scenario list's own position.
        foreach (UgcCreateHubScreenScenarioView scenarioView in browseView.ScenarioList.Views)
        {
            if (scenarioView.DisplayedScenario == typeScenario)
            {
                localPositions += scenarioView.transform.localPosition;
                localPositions += scenarioView.ChallengeList.transform.localPosition;

                localPositions += GetChallengePosition(scenarioView, zChallengeState);
            }
        }

        return localPositions;
    }

    private Vector3 GetChallengePosition(UgcCreateHubScreenScenarioView zView, UgcCompleteCreationState zChallengeState)
    {
        Vector3 localPositions = new Vector3();

        // Matching is by challenge id, and each match adds the challenge view's offset, its
        // creation list's offset and the cell's offset within that list.
        foreach (UgcCreateHubScreenChallengeView challengeView in zView.ChallengeList.Views)
        {
            if (challengeView.ChallengeId == zChallengeState.ChallengeId)
            {
                localPositions += challengeView.transform.localPosition;
                localPositions += challengeView.CreationList.transform.localPosition;

                localPositions += GetCreationPosition(challengeView, zChallengeState);
            }
        }

        return localPositions;
    }

    private Vector3 GetCreationPosition(UgcCreateHubScreenChallengeView zChallengeView, UgcCompleteCreationState zChallengeState)
    {
        Vector3 localPositions = new Vector3();

        foreach (UgcCreateHubScreenCreationView creationView in zChallengeView.CreationList.Views)
        {
            // If no cell carries this id, the cell offset is zero and the target stops at the top
            // of the challenge's creation list.
            if (creationView.UgcId == zChallengeState.UGCId)
            {
                localPositions += creationView.transform.localPosition;
            }
        }

        return localPositions;
    }
}
