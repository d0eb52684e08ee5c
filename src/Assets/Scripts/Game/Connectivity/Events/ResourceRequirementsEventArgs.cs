/// <summary>
/// Copies the given requirements into its own public list, so later changes to the caller's
/// sequence don't reach it; a null sequence makes the List constructor throw. The handshake passes
/// the event to the input handler's matching HandleEvent overload.
/// </summary>
public class ResourceRequirementsEventArgs : ConsoleConnectivityEventArgs
{
	public System.Collections.Generic.List<ResourceRequirement> Requirements = new System.Collections.Generic.List<ResourceRequirement>();

	public ResourceRequirementsEventArgs(System.Collections.Generic.IEnumerable<ResourceRequirement> zResourceRequirements)
	{
		Requirements = new System.Collections.Generic.List<ResourceRequirement>(zResourceRequirements);
	}

	public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
	{
		zEventProcessor.HandleEvent(this);
	}
}
