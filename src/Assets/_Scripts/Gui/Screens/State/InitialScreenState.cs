/*
 * State of the initial screen, carrying only the INITIAL screen type passed to the base class.
 */
using System;
using Newtonsoft.Json;

[Serializable]
[JsonObject( MemberSerialization.OptIn )]
public class InitialScreenState : TransitioningGuiScreenState
{
    public InitialScreenState()
        : base( eGuiScreenType.INITIAL )
    {
    }
}
