/*
 * Button on a question row whose label shows the scenario name looked up from the
 * ScenarioDataManager singleton.
 */
using UnityEngine;

public class DebugServerSetupQuestionScenarioButton : DebugServerSetupButton
{
	
	[SerializeField]
	private UILabel scenarioLabel;

	public void SetScenario(Scenario.eScenarioType zScenarioType)
	{
		string scenario = SingletonMonoBehaviour<ScenarioDataManager>.Instance.GetScenarioName(zScenarioType);
		scenarioLabel.text = scenario;
	}
}
