using System;

/// <summary>
/// Provides an identity for connectivity event lisneters to differentiate between events.
/// </summary>
public abstract class PrototypeConnectivityEventArgs : EventArgs
{
    #region Protected Construction
    /// <summary>
    /// Protected so only subclasses can be built; each must supply its own worker handshake.
    /// </summary>
    protected PrototypeConnectivityEventArgs()
    {
    }
    #endregion

    /// <summary>
    /// Safely perform a handshake with ConsoleConnectivityInputHandler. This class is responsible for calling
    /// any events associated with this event args.
    /// </summary>
    public abstract void ConnectivityWorkerHandshake(OneRPCConsoleConnectivityWorker zWorker);
}
