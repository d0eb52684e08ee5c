/*
 * A debug request carrying one Scenario.eScenarioType value, set at construction and delivered to
 * the debug processor's matching overload.
 */
using UnityEngine;

public class DebugUgcScenarioRequest : DebugRequest
{
    public DebugUgcScenarioRequest(Scenario.eScenarioType zScenario)
    {
        this.Scenario = zScenario;
    }

    public Scenario.eScenarioType Scenario { get; private set; }

    public override void PerformProcessorHandshake(DebugRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
