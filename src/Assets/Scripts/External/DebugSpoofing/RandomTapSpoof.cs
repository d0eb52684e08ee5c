/*
 * A tap spoof that cancels instead of starting half the time, because integer Random.Range(-1, 1)
 * yields only -1 or 0.
 */
using UnityEngine;
using System;

public class RandomTapSpoof : TapTouchSpoof
{
    public override void StartTouch()
    {
        float proportion = UnityEngine.Random.Range(-1, 1);
        if(proportion < 0)
        {
            Cancel();
        }
        else
        {
            base.StartTouch();
        }
    }
}
