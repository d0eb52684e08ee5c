/*
 * Owns the TouchSpoofSequence and advances it once per Update. In Start it installs static
 * callbacks on NGUI's UICamera that read Unity's Input touches and copy them into UICamera.Touch
 * objects. The static touchCount and touches accessors expose the same Input data, with touches
 * returned as GARVELINTouch copies. Sequences are loaded through SetTouchSpoofEntries followed by
 * SetLoop.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A plain copy of a Unity Touch's phase, finger id, position and tap count.
/// </summary>
public class GARVELINTouch
{
    public TouchPhase phase;
    public int fingerId = 0;
    public Vector2 position;
    public int tapCount;
}
public class TouchInputSingleton : SingletonMonoBehaviour<TouchInputSingleton> {

    TouchSpoofSequence sequence = new TouchSpoofSequence();

    void Awake()
    {
        instance = this;
    }

    private static UICamera.GetTouchCountCallback touchCountCallback;
    private static UICamera.GetTouchCallback touchCallback;

    void Start ()
    {
        // From here on, UICamera takes its touch input through these static methods.
        UICamera.GetInputTouchCount = GetInputTouchCount;
        UICamera.GetInputTouch = GetInputTouch;
    }

    public void SetTouchSpoofEntries(List<BaseTouchSpoof> zSeq)
    {
        sequence.SetTouchSpoofSequence(zSeq);
    }

    /// <summary>
    /// Call this after SetTouchSpoofEntries, because loading entries resets loop to false.
    /// </summary>
    public void SetLoop(bool zLoop)
    {
        sequence.SetLoop(zLoop);
    }

    public bool HasSequenceEnded()
    {
        return sequence.SequenceEnded();
    }
    void Update () 
    {
        sequence.Update();
    }

    public static int touchCount
    {
        get
        {
            return GetInputTouchCount();
        }
    }

    public static GARVELINTouch[] touches
    {
        get
        {
            return GetInputTouches();
        }
    }

    public static int GetInputTouchCount()
    {
        return Input.touchCount;
    }

    public static UICamera.Touch GetInputTouch(int zIndex)
    {
        Touch unityTouch = Input.GetTouch(zIndex);
        UICamera.Touch tempTouch = new UICamera.Touch();
        tempTouch.phase = unityTouch.phase;
        tempTouch.fingerId = unityTouch.fingerId;
        tempTouch.position = unityTouch.position;
        tempTouch.tapCount = unityTouch.tapCount;
        return tempTouch;
    }

    /// <summary>
    /// Builds a new array on every access, so repeated reads in one frame allocate each time.
    /// </summary>
    private static GARVELINTouch[] GetInputTouches()
    {
        List<GARVELINTouch> touches = new List<GARVELINTouch>();
        for(int i = 0; i < Input.touches.Length; i++)
        {
            Touch unityTouch = Input.touches[i];
            GARVELINTouch touch = new GARVELINTouch();
            touch.phase = unityTouch.phase;
            touch.position = unityTouch.position;
            touch.fingerId = unityTouch.fingerId;
            touch.tapCount = unityTouch.tapCount;
            touches.Add(touch);

        }
        return touches.ToArray();
    }
}
