/*
 * A debug request carrying one UGC challenge type, fixed at construction and handed to the debug
 * processor's overload for this type.
 */
using System;
using UnityEngine;

public class DebugUgcTypeRequest : DebugRequest
{
    public DebugUgcTypeRequest(eUgcChallengeType zType)
    {
        Type = zType;
    }

    public eUgcChallengeType Type { get; private set; }

    public override void PerformProcessorHandshake(DebugRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
