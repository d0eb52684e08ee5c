// Stand-in for the Unity engine (UnityEngine.Rect, Bounds, Ray, RaycastHit, LayerMask): plain geometry values.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public struct Rect : IEquatable<Rect>
    {
        public float x, y, width, height;
        public Rect(float zX, float zY, float zWidth, float zHeight) { x = zX; y = zY; width = zWidth; height = zHeight; }
        public Rect(Vector2 zPosition, Vector2 zSize) : this(zPosition.x, zPosition.y, zSize.x, zSize.y) { }
        public void Set(float zX, float zY, float zWidth, float zHeight) { x = zX; y = zY; width = zWidth; height = zHeight; }
        public float xMin { get => x; set { float max = xMax; x = value; width = max - x; } }
        public float yMin { get => y; set { float max = yMax; y = value; height = max - y; } }
        public float xMax { get => x + width; set => width = value - x; }
        public float yMax { get => y + height; set => height = value - y; }
        public Vector2 size { get => new Vector2(width, height); set { width = value.x; height = value.y; } }
        public Vector2 center { get => new Vector2(x + width / 2f, y + height / 2f); set { x = value.x - width / 2f; y = value.y - height / 2f; } }
        public Vector2 min { get => new Vector2(xMin, yMin); set { xMin = value.x; yMin = value.y; } }
        public Vector2 max { get => new Vector2(xMax, yMax); set { xMax = value.x; yMax = value.y; } }
        public bool Overlaps(Rect zOther) => zOther.xMax > xMin && zOther.xMin < xMax && zOther.yMax > yMin && zOther.yMin < yMax;
        public static bool operator ==(Rect zA, Rect zB) => zA.x == zB.x && zA.y == zB.y && zA.width == zB.width && zA.height == zB.height;
        public static bool operator !=(Rect zA, Rect zB) => !(zA == zB);
        public bool Equals(Rect zOther) => this == zOther;
        public override bool Equals(object zOther) => zOther is Rect r && this == r;
        public override int GetHashCode() => HashCode.Combine(x, y, width, height);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height);
    }

    public struct Bounds
    {
        public Vector3 center, extents;
        public Bounds(Vector3 zCenter, Vector3 zSize) { center = zCenter; extents = zSize * 0.5f; }
        public Vector3 size { get => extents * 2f; set => extents = value * 0.5f; }
        public Vector3 min { get => center - extents; set => SetMinMax(value, max); }
        public Vector3 max { get => center + extents; set => SetMinMax(min, value); }
        public void SetMinMax(Vector3 zMin, Vector3 zMax) { extents = (zMax - zMin) * 0.5f; center = zMin + extents; }

        // Slab test; returns the distance along the ray to the entry point.
        public bool IntersectRay(Ray zRay, out float zDistance)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            Vector3 lo = min, hi = max;
            zDistance = 0f;
            for (int i = 0; i < 3; i++)
            {
                float o = zRay.origin[i], d = zRay.direction[i];
                if (MathF.Abs(d) < 1e-9f)
                {
                    if (o < lo[i] || o > hi[i]) return false;
                    continue;
                }
                float t1 = (lo[i] - o) / d, t2 = (hi[i] - o) / d;
                near = MathF.Max(near, MathF.Min(t1, t2));
                far = MathF.Min(far, MathF.Max(t1, t2));
            }
            if (far < near || far < 0f) return false;
            zDistance = MathF.Max(near, 0f);
            return true;
        }

        public override string ToString() => "Center: " + center + ", Extents: " + extents;
    }

    public struct Ray
    {
        private Vector3 dir;
        public Vector3 origin;
        public Ray(Vector3 zOrigin, Vector3 zDirection) { origin = zOrigin; dir = zDirection.normalized; }
        public Vector3 direction { get => dir; set => dir = value.normalized; }
        public Vector3 GetPoint(float zDistance) => origin + dir * zDistance;
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform => collider != null ? collider.transform : null;
    }

    public struct LayerMask
    {
        private static readonly List<string> layerNames = new List<string>(new string[32]) { [0] = "Default", [1] = "TransparentFX", [2] = "Ignore Raycast", [4] = "Water", [5] = "UI" };

        public int value;
        public static implicit operator int(LayerMask zMask) => zMask.value;
        public static implicit operator LayerMask(int zValue) => new LayerMask { value = zValue };

        // The project's layer settings aren't here: a name not known yet takes the next free user layer (8..31).
        public static int NameToLayer(string zLayerName)
        {
            // Unity returns -1 for a layer name that is not defined in the project, but this stub
            // registers the new name, so later calls with that name return the same layer.
            int index = layerNames.IndexOf(zLayerName);
            if (index >= 0 || string.IsNullOrEmpty(zLayerName)) return index;
            for (int i = 8; i < 32; i++)
            {
                if (layerNames[i] == null) { layerNames[i] = zLayerName; return i; }
            }
            return -1;
        }
    }
}
