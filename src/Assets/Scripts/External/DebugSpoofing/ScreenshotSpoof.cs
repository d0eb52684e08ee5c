/*
 * A scripted step that asks AutomatedTests to record a screenshot when it starts. It reports the
 * position (-100, -100) and lasts half a second from tapTime.
 */
using UnityEngine;
using System;

public class ScreenshotSpoof : BaseTouchSpoof
{
    [SerializeField]
    private float tapTime;
    private const float OFFSCREEN = -100f;
    private const float DURATION = 0.5f;

    public override eTouchSpoofType Type { 
        get { return eTouchSpoofType.SCREENSHOT; } 
    }

    public override void StartTouch()
    {
        base.StartTouch();
        SingletonMonoBehaviour<AutomatedTests>.Instance.RecordScreenshot();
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
       get { return tapTime + DURATION;}
    }
}
