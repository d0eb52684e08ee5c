/*
 * A vertical list with one section per scenario that has challenges of the chosen type. Changing
 * the challenge type forces a full rebuild; otherwise sections are rebuilt only when the scenario
 * count changes. Each section is refreshed with the width minus side padding, and its
 * open-creation and start-challenge events are forwarded upward. A cheat flag can pick one
 * complete creation to hand down for recreation, and that flag is cleared after every refresh.
 */
using System.Collections.ObjectModel;
using UnityEngine;

public class UgcCreateHubScreenScenarioListView : GuiLayoutBaseListView<UgcCreateHubScreenScenarioView, Scenario.eScenarioType>
{
    /// <summary>
    /// This starts at the enum's default value. A first call with that same type takes the
    /// count-based branch, which still builds, because the view list starts empty.
    /// </summary>
    private eUgcChallengeType displayedChallengeType;
    private ReadOnlyCollection<Scenario.eScenarioType> scenarios;

    protected WrappedEvent<UgcCreateHubScreenSetChosenIndividualCreationEventArgs> onOpenCreationButtonClicked =  new WrappedEvent<UgcCreateHubScreenSetChosenIndividualCreationEventArgs>();
    protected WrappedEvent<UgcCreateHubScreenStartNewChallengeEventArgs> onStartNewChallengeButtonClicked = new WrappedEvent<UgcCreateHubScreenStartNewChallengeEventArgs>();

    public IListenableEvent<UgcCreateHubScreenSetChosenIndividualCreationEventArgs> OnOpenCreationButtonClicked { get { return onOpenCreationButtonClicked; } }
    public IListenableEvent<UgcCreateHubScreenStartNewChallengeEventArgs> OnStartNewChallengeButtonClicked { get { return onStartNewChallengeButtonClicked; } }

    public void RefreshView(eUgcChallengeType zChallengeType, float zDesiredWidth)
    {
        // The scenario list is fetched again on every refresh, even when the challenge type is
        // unchanged.
        scenarios = SingletonMonoBehaviour<UGCChallengeDataList>.Instance.GetScenariosWithChallengesOfType(zChallengeType);

        if (displayedChallengeType != zChallengeType)
        {
            // A type change rebuilds even when the count is equal, so every section goes through
            // OnViewBuilt again and starts with an empty challenge cache.
            BuildViews(scenarios.Count);
            displayedChallengeType = zChallengeType;
        }
        else
        {
            BuildViewsIfNeeded(scenarios.Count);
        }

        RefreshScenarioViews(zChallengeType, scenarios, CalculateDesiredWidthWithPadding(zDesiredWidth));
    }

    protected override void OnViewBuilt(UgcCreateHubScreenScenarioView zViewObject)
    {
        base.OnViewBuilt(zViewObject);

        // Clearing the section's cached challenges makes its first RefreshView reload data for the
        // new type.
        zViewObject.BeforeFirstRefresh();
        zViewObject.OnOpenCreationButtonClicked.RegisterListener(onOpenCreationButtonClicked.Trigger);
        zViewObject.OnStartNewChallengeButtonClicked.RegisterListener(onStartNewChallengeButtonClicked.Trigger);
    }

    /// <summary>
    /// Will be called in a loop to refresh the challenge views with the challengeDatas list provided.
    /// </summary>
    private void RefreshScenarioViews(eUgcChallengeType zChallengeType, ReadOnlyCollection<Scenario.eScenarioType> zScenarios, float zDesiredWidth)
    {
        UgcCompleteCreationState stateToRecreate = null;
        if(SingletonMonoBehaviour<CheatAddUgc>.Instance.ShowReplications)
        {
            ReadOnlyCollection<UgcCompleteCreationState> complete = SingletonMonoBehaviour<StateManager>.Instance.UGCState.CompleteCreations;
            stateToRecreate = null;
            // The loop keeps the last complete creation with a matching type; if none matches,
            // stateToRecreate stays null.
            for(int i = 0; i < complete.Count; i++)
            {
                if (complete[i].ChallengeType == zChallengeType) 
                {
                    stateToRecreate = complete[i];
                }
            }
        }
        // After the build step in RefreshView, views.Count equals zScenarios.Count, so indexing
        // the two lists in step is in range.
        for (int i = 0; i < zScenarios.Count; ++i)
        {
            views[i].RefreshView(zChallengeType, zScenarios[i], zDesiredWidth, stateToRecreate);
        }
        // Clearing the flag here makes the recreation state apply to a single refresh only.
        SingletonMonoBehaviour<CheatAddUgc>.Instance.ShowReplications = false;
    }

    /// <summary>
    /// Subtracts both side spaces; for example, 800 − (20 + 20) gives 760.
    /// </summary>
    private float CalculateDesiredWidthWithPadding(float zDesiredWidth)
    {
        float unpaddedPanelWidth = zDesiredWidth;
        float totalPaddingSize = leftSideSpace + rightSideSpace;
        float paddedWidth = unpaddedPanelWidth - totalPaddingSize;
        return paddedWidth;
    }
}
