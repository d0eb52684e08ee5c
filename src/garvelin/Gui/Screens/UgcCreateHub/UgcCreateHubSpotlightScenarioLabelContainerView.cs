/*
 * Writes one text id to every scenario label, or to every heading label, in its lists, so
 * duplicate labels show the same text; an empty list changes nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class UgcCreateHubSpotlightScenarioLabelContainerView : MonoBehaviour
{
	[SerializeField]
	private List<DynamicLocalisedLabel> scenarioLabels;

	[SerializeField]
	private List<DynamicLocalisedLabel> headingLabels;

	public void SetScenarioText(string zScenarioNameId)
	{
		foreach (DynamicLocalisedLabel scenarioLabel in scenarioLabels)
		{
			scenarioLabel.SetText(zScenarioNameId);
		}
	}

	public void SetHeadingText(string zHeadingTextId)
	{
		foreach (DynamicLocalisedLabel headingLabel in headingLabels)
		{
			headingLabel.SetText(zHeadingTextId);
		}
	}
}
