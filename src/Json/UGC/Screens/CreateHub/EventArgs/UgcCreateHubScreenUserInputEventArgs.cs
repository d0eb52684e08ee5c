/// <summary>
/// A base handler receives this object through the sealed override. Subclasses then route it to a
/// create-hub handler through the abstract overload.
/// </summary>
public abstract class UgcCreateHubScreenUserInputEventArgs : UGCScreenUserInputEventArgs
{
	public abstract void PerformInputHandlerHandshake(UgcCreateHubScreenInputHandler zHandler);

	protected UgcCreateHubScreenUserInputEventArgs() : base() {}

	public sealed override void PerformInputHandlerHandshake(UGCScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
