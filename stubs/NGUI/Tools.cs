// Stand-in for NGUI (NGUITools, NGUIMath, BetterList<T>, EventDelegate): the helpers the scripts call.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
    public static void SetActive(GameObject zGo, bool zState)
    {
        if (zGo != null) zGo.SetActive(zState);
    }

    public static Camera FindCameraForLayer(int zLayer)
    {
        UICamera ui = UICamera.FindCameraForLayer(zLayer);
        if (ui != null) return ui.cachedCamera;
        foreach (Camera cam in Object.FindObjectsOfType<Camera>())
            if (cam.enabled && (cam.cullingMask & (1 << zLayer)) != 0) return cam;
        return null;
    }
}

public static class NGUIMath
{
    // (0,0) bottom-left, (1,1) top-right.
    public static Vector2 GetPivotOffset(UIWidget.Pivot zPivot)
    {
        int i = (int)zPivot;
        return new Vector2((i % 3) * 0.5f, 1f - (i / 3) * 0.5f);
    }
}

public class BetterList<T>
{
    private readonly List<T> mList = new List<T>();
    /// <summary>
    /// size is a read-only count here, whereas NGUI's BetterList exposes size as a writable public
    /// field next to its buffer array.
    /// </summary>
    public int size => mList.Count;
    public T this[int zIndex] { get => mList[zIndex]; set => mList[zIndex] = value; }
    public void Add(T zItem) { mList.Add(zItem); }
    public T[] ToArray() => mList.ToArray();
}

[System.Serializable]
public class EventDelegate
{
    public delegate void Callback();

    private readonly Callback mCallback;

    public EventDelegate(Callback zCallback) { mCallback = zCallback; }

    public void Execute() { if (mCallback != null) mCallback(); }

    public static void Execute(List<EventDelegate> zList)
    {
        if (zList == null) return;
        foreach (EventDelegate d in zList.ToArray()) if (d != null) d.Execute();
    }
}
