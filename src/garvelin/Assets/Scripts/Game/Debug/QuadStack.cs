/*
 * Unity component that gathers rectangles in the order they are pushed and exposes the live list
 * through Quads, alongside a public render material.
 */
using System.Collections.Generic;
using UnityEngine;

public class QuadStack : MonoBehaviour
{
    public Material renderMaterial;

    private readonly List<Rect> quads = new List<Rect>();

    public List<Rect> Quads
    {
        get { return quads; }
    }

    public void Push(Rect zQuad)
    {
        quads.Add(zQuad);
    }

    public void Clear(bool zKeepCapacity)
    {
        quads.Clear();
        // Keeping the capacity avoids growing the list again when it refills.
        if (!zKeepCapacity)
        {
            quads.TrimExcess();
        }
    }
}
