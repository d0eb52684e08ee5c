/*
 * Tags a UIWidget with the scenario it positions and lets its container switch it on or off; the
 * widget reference is fetched in Awake.
 */
using UnityEngine;

public class UgcCreateHubSpotlightScenarioCardPositionWidget : MonoBehaviour
{
	[SerializeField]
	private Scenario.eScenarioType scenarioType;

	private UIWidget widget;

	public Scenario.eScenarioType ScenarioType
	{
		get
		{
			return scenarioType;
		}
	}

	public UIWidget Widget
	{
		get
		{
			return widget;
		}
	}

	private void Awake()
	{
		widget = GetComponent<UIWidget>();
	}

	public void TurnOffWidget()
	{
		if (base.gameObject.activeSelf)
		{
			base.gameObject.SetActive(false);
		}
	}

	public void TurnOnWidget()
	{
		base.gameObject.SetActive(true);
	}
}
