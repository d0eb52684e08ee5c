/// <summary>
/// Carries a scenario type that is fixed at construction. The handshake sends the event to the
/// input handler's HandleEvent overload for this type.
/// </summary>
public class SetScenarioEventArgs : ConsoleConnectivityEventArgs
{
	public SetScenarioEventArgs(Scenario.eScenarioType zScenario)
	{
		Scenario = zScenario;
	}

	public Scenario.eScenarioType Scenario
	{
		get;
		private set;
	}

	public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
