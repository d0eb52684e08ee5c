/*
 * A section for one scenario: a localised title above a challenge list. RefreshView reloads the
 * ordered challenges and the title only when the scenario or type changes, or when the cache is
 * empty. After that it always passes the data, width and recreate state to the challenge list. A
 * layout refresh recurses into the challenge list and then caches the section's bounding corners
 * from the title widget and the list. The corner properties return those cached values, so they
 * are stale until a layout refresh runs. Dirty state combines the section with its list, and
 * visibility skips the list while the section is inactive.
 */
using System.Collections.Generic;
using UnityEngine;

public class UgcCreateHubScreenScenarioView : GuiLayoutElement
{
    [SerializeField]
    private DynamicLocalisedLabelTabMo titleLabel;

    [SerializeField]
    private UgcCreateHubScreenChallengeListViewTabMo challengeList;

    protected WrappedEvent<UgcCreateHubScreenSetChosenIndividualCreationEventArgs> onOpenCreationButtonClicked = new WrappedEvent<UgcCreateHubScreenSetChosenIndividualCreationEventArgs>();
    protected WrappedEvent<UgcCreateHubScreenStartNewChallengeEventArgs> onStartNewChallengeButtonClicked = new WrappedEvent<UgcCreateHubScreenStartNewChallengeEventArgs>();

    public IListenableEvent<UgcCreateHubScreenSetChosenIndividualCreationEventArgs> OnOpenCreationButtonClicked { get { return onOpenCreationButtonClicked; } }
    public IListenableEvent<UgcCreateHubScreenStartNewChallengeEventArgs> OnStartNewChallengeButtonClicked { get { return onStartNewChallengeButtonClicked; } }

    /// <summary>
    /// NONE together with the empty challenge list makes the first RefreshView load data.
    /// </summary>
    private Scenario.eScenarioType displayedScenario = Scenario.eScenarioType.NONE;
    private eUgcChallengeType displayedChallengeType;
    private List<UGCChallengeData> challengeDatas = new List<UGCChallengeData>();

    private Vector2 cachedLocalMinCorner = Vector2.zero;
    private Vector2 cachedLocalMaxCorner = Vector2.zero;

    public Scenario.eScenarioType DisplayedScenario { get { return displayedScenario; } }

    public UgcCreateHubScreenChallengeListView ChallengeList { get { return challengeList.Value; } }

    private void Awake()
    {
        // Forwarding is wired once in Awake, so rebuilding the challenge list's contents does not
        // require re-registering here.
        challengeList.Value.OnOpenCreationButtonClicked.RegisterListener(onOpenCreationButtonClicked.Trigger);
        challengeList.Value.OnStartNewChallengeButtonClicked.RegisterListener(onStartNewChallengeButtonClicked.Trigger);
    }

    public void BeforeFirstRefresh()
    {
        challengeDatas.Clear();
    }

    public void RefreshView(eUgcChallengeType zChallengeType, Scenario.eScenarioType zScenario, float zDesiredWidth, UgcCompleteCreationState zStateToRecreate)
    {
        // The empty-count check means a scenario with no challenges of this type reloads on every
        // call.
        if (displayedScenario != zScenario || displayedChallengeType != zChallengeType || challengeDatas.Count == 0)
        { 
            challengeDatas = SingletonMonoBehaviour<UGCChallengeDataList>.Instance.GetOrderedChallengesOfTypeInScenario(zChallengeType, zScenario);
            RefreshScenarioDetails(zScenario);

            displayedScenario = zScenario;
            displayedChallengeType = zChallengeType;

            // Marking the section dirty makes the next layout refresh recompute its corners for
            // the new content.
            FlagAsDirtySinceLastLayout();
        }

        challengeList.Value.RefreshView(challengeDatas, zChallengeType, zDesiredWidth, zStateToRecreate);
    }

    protected override void PerformLayoutRefresh(bool zOnlyPerformIfDirty)
    {
        base.PerformLayoutRefresh(zOnlyPerformIfDirty);

        challengeList.Value.RefreshLayout(zOnlyPerformIfDirty);

        // Corners are cached after the list's layout so they reflect its updated positions.
        CacheLocalMinCorner();
        CacheLocalMaxCorner();
    }

    #region visibility updating
    public override bool IsConsideredDirtySinceLastLayout
    {
        // A section counts as dirty when either it or its challenge list is dirty, so list changes
        // alone still trigger a section layout.
        get { return base.IsConsideredDirtySinceLastLayout || challengeList.Value.IsConsideredDirtySinceLastLayout; }
    }

    public override Vector2 LocalMinCorner
    {
        get { return cachedLocalMinCorner; }
    }

    public override Vector2 LocalMaxCorner
    {
        get { return cachedLocalMaxCorner; }
    }

    public override void RefreshVisibilityBasedOnRect(Rect zVisibleArea)
    {
        base.RefreshVisibilityBasedOnRect(zVisibleArea);

        if (gameObject.activeSelf)
        {
            // The list's visibility is left unchanged while the section's GameObject is inactive.
            challengeList.Value.RefreshVisibilityBasedOnRect(zVisibleArea);
        }
    }

    protected void CacheLocalMinCorner()
    {
        DynamicLocalisedLabel title = titleLabel.Value;
        // In NGUI, worldCorners[0] is the bottom-left corner and [2] is the top-right; each is
        // converted into this section's local space.
        Vector3 bottomLeftPadding = transform.InverseTransformPoint(title.Widget.worldCorners[0]);
        Vector3 challengeListMinCorner = challengeList.Value.GetMinCorner(transform);

        // Vector2.Min works per component and drops z, so the result is the lowest x and lowest y
        // across the title and the list.
        cachedLocalMinCorner = Vector2.Min(bottomLeftPadding, challengeListMinCorner);
    }

    protected void CacheLocalMaxCorner()
    {
        DynamicLocalisedLabel title = titleLabel.Value;
        Vector3 topRightPadding = transform.InverseTransformPoint(title.Widget.worldCorners[2]);
        Vector3 challengeListMaxCorner = challengeList.Value.GetMaxCorner(transform);

        cachedLocalMaxCorner = Vector2.Max(topRightPadding, challengeListMaxCorner);
    }
    #endregion

    private void RefreshScenarioDetails(Scenario.eScenarioType zScenario)
    {
        // The title is set from the scenario's name id, and the label handles localisation.
        titleLabel.Value.SetText(SingletonMonoBehaviour<ScenarioDataManager>.Instance.GetScenarioNameId(zScenario));
    }
}
