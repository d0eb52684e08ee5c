public class PrototypePlayerLeftEventArgs : PrototypeConnectivityEventArgs
{
	public PrototypePlayerLeftEventArgs(int zPlayerId)
	{
		PlayerId = zPlayerId;
	}

	public int PlayerId
	{
		get;
		protected set;
	}

	/// <summary>
	/// Double dispatch: calls the worker's HandleEvent overload for this exact event type.
	/// </summary>
	public override void ConnectivityWorkerHandshake(OneRPCConsoleConnectivityWorker zWorker)
	{
		zWorker.HandleEvent(this);
	}
}
