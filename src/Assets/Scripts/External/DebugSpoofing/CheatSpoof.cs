/*
 * A scripted step that fires the named cheat through StaticCheatObject instead of pressing the
 * screen. It reports the position (-100, -100) and lasts half a second from tapTime.
 */
using UnityEngine;
using System;

public class CheatSpoof : BaseTouchSpoof
{
    [SerializeField]
    private float tapTime;
    [SerializeField]
    private string cheatName;
    private const float OFFSCREEN = -100f;
    private const float CHEAT_DURATION = 0.5f;

    public override eTouchSpoofType Type
    {
        get{ return eTouchSpoofType.CHEAT; }
    }

    public string CheatName
    {
        get{ return cheatName; }
    }

    public override void StartTouch()
    {
        base.StartTouch();
        StaticCheatObject.SpoofCheat(cheatName);
    }

    public override Vector2 Position()
    {
        return Vector2.one * OFFSCREEN;
    }

    public override float StartTime
    {
        get{ return tapTime;}
    }

    public override float EndTime
    {
       get { return tapTime +CHEAT_DURATION;}
    }
}
