/*
 * Hosts the scenario list of the create hub's browse panel. BeforeFirstRefresh hides the template
 * objects and marks the list as needing layout. Each RefreshView fills the list for a challenge
 * type and width, lays it out, then updates visibility against the panel rect.
 */
using UnityEngine;


public class UgcCreateHubBrowseView : MonoBehaviour
{
	[SerializeField] private UgcCreateHubScreenScenarioListView scenarioList;
	[SerializeField] private GameObject templates;

	public UgcCreateHubScreenScenarioListView ScenarioList
	{
		get { return scenarioList; }
	}

	public void BeforeFirstRefresh()
	{
		GarvelinGameObjectExtensions.EnsureActive(templates.gameObject, false);
		scenarioList.FlagAsDirtySinceLastLayout();
	}

	public void RefreshView(eUgcChallengeType zUgcChallengeType, float zDesiredWidth, Rect zPanelRect)
	{
		scenarioList.RefreshView(zUgcChallengeType, zDesiredWidth);
		scenarioList.RefreshLayout(true);
		scenarioList.RefreshVisibilityBasedOnRect(zPanelRect);
	}

	/// <summary>
	/// Reruns only the visibility step against the given rect, without rebuilding content or
	/// layout.
	/// </summary>
	public void ForceVisibilityRefresh(Rect zPanelRect)
	{
		scenarioList.RefreshVisibilityBasedOnRect(zPanelRect);
	}
}
