/*
 * Mimic photo event naming the clicked button by a type set at construction. The sealed handshake
 * routes it to the handler's matching overload.
 */
using System;

public class MimicPhotoScreenGenericButtonClickedEventArgs : MimicPhotoScreenUserInputEventArgs
{
    public MimicPhotoScreenGenericButtonClickedEventArgs(eMimicPhotoScreenButtonType zType)
    { Type = zType; }

    public eMimicPhotoScreenButtonType Type { get; private set; }

    public sealed override void PerformInputHandlerHandshake(MimicPhotoScreenInputHandler zHandler)
    { zHandler.HandleEvent(this); }
}
