/*
 * The sealed handshake passes any connection event to the handler system. Subclasses supply the
 * connection-handler handshake.
 */
using JetBrains.Annotations;
using UnityEngine.Assertions;

public abstract class PartyGameConnectionEventArgs : InputEventArgs
{
    public abstract void PerformInputHandlerHandshake(PartyGameConnectionInputHandler zInputHandler);

    public sealed override void PerformInputHandlerHandshake(InputHandlerSystem zHandlerSystem)
    {
        zHandlerSystem.HandleEvent(this);
    }
}
