/*
 * Collects every position widget under it, including inactive ones, and shows only the widget
 * whose scenario type matches the request.
 */
using System.Collections.Generic;
using UnityEngine;

public class UgcCreateHubSpotlightScenarioCardPositionContainerView : MonoBehaviour
{
	private List<UgcCreateHubSpotlightScenarioCardPositionWidget> positionWidgets = new List<UgcCreateHubSpotlightScenarioCardPositionWidget>();

	private void Awake()
	{
		positionWidgets.AddRange(GetComponentsInChildren<UgcCreateHubSpotlightScenarioCardPositionWidget>(true));
	}

	public UgcCreateHubSpotlightScenarioCardPositionWidget RefreshScenarioCardPositionWidget(Scenario.eScenarioType zScenarioType)
	{
		// A widget for the type must exist: Find returns null otherwise, and turning it on would
		// then fail after all the widgets have already been hidden.
		UgcCreateHubSpotlightScenarioCardPositionWidget result = positionWidgets.Find((UgcCreateHubSpotlightScenarioCardPositionWidget x) => x.ScenarioType == zScenarioType);
		// Every widget is hidden before the match is shown, so only one stays active.
		foreach (UgcCreateHubSpotlightScenarioCardPositionWidget positionWidget in positionWidgets)
		{
			positionWidget.TurnOffWidget();
		}
		result.TurnOnWidget();
		return result;
	}
}
