/// <summary>
/// Direct command carrying a scenario number as a plain int, stored without range checks and
/// dispatched to the input handler's overload for this type.
/// </summary>
public class ScenarioTransitionDirectCommandEventArgs : DirectCommandEventArgs
{
    public ScenarioTransitionDirectCommandEventArgs(int zScenario)
    {
        this.Scenario = zScenario;   
    }

    public int Scenario { get; private set; }

    #region implemented abstract members of InputEventArgs
    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
    {
        zEventProcessor.HandleEvent(this);
    }
    #endregion


}
