/*
 * Choice button that registers its click after the base Awake has run, then passes its serialized
 * scenario type to the setup view's ScenarioChosen.
 */
using UnityEngine;

public class DebugServerSetupChoicesScenarioButton : DebugServerSetupButton
{
    [SerializeField]
    private Scenario.eScenarioType scenarioType;

    protected override void Awake()
    {
        base.Awake();
        ButtonClickedEvent.RegisterListener(HandleScenarioChosen);
    }

    private void HandleScenarioChosen()
    {
        setupView.ScenarioChosen(scenarioType);
    }
}
