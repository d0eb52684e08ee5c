// Stand-in for the Unity engine (UnityEngine.Material/Shader, Camera, Renderer/MeshRenderer, Collider/BoxCollider, Light):
// materials store their properties; a camera projects between world and screen and, rendering into a target texture
// (each frame, or when asked), clears it and draws the showing textured widgets.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Shader : Object
    {
        /// <summary>
        /// Always returns a new shader that holds the name, whereas Unity returns null when no
        /// shader has that name.
        /// </summary>
        public static Shader Find(string zName) => new Shader { name = zName };
    }

    public class Material : Object
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public Material(Shader zShader) { shader = zShader; }
        public Material(Material zSource) { shader = zSource.shader; renderQueue = zSource.renderQueue; name = zSource.name; CopyPropertiesFromMaterial(zSource); }

        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }

        public void CopyPropertiesFromMaterial(Material zSource)
        {
            foreach (KeyValuePair<string, object> pair in zSource.properties) properties[pair.Key] = pair.Value;
        }

        private T Get<T>(string zName) => properties.TryGetValue(zName, out object value) && value is T t ? t : default;
        public void SetFloat(string zName, float zValue) => properties[zName] = zValue;
        public float GetFloat(string zName) => Get<float>(zName);
        public void SetColor(string zName, Color zValue) => properties[zName] = zValue;
        public Color GetColor(string zName) => Get<Color>(zName);
        public void SetVector(string zName, Vector4 zValue) => properties[zName] = zValue;
        public Vector4 GetVector(string zName) => Get<Vector4>(zName);
        public void SetTexture(string zName, Texture zValue) => properties[zName] = zValue;
        public Texture GetTexture(string zName) => Get<Texture>(zName);
    }

    public class Camera : Behaviour
    {
        // The first enabled camera in the active scene objects.
        public static Camera main => Array.Find(FindObjectsOfType<Camera>(), zC => zC.enabled);

        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public int cullingMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public RenderTexture targetTexture { get; set; }

        private static readonly List<Camera> s_cameras = new List<Camera>();
        public Camera() { s_cameras.Add(this); }

        // As Unity does each frame after LateUpdate: every enabled camera of an active object that has a target texture renders into it.
        internal static void RenderTargets()
        {
            s_cameras.RemoveAll(zC => zC.m_destroyed);
            foreach (Camera c in s_cameras.ToArray())
                if (c.m_enabled && c.targetTexture != null && c.m_go != null && c.m_go.m_active) c.Render();
        }
        public int pixelWidth => targetTexture != null ? targetTexture.width : Screen.width;
        public int pixelHeight => targetTexture != null ? targetTexture.height : Screen.height;
        public float aspect => pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f;

        // Rendering into a target texture clears it as the camera's clear flags say, then draws the showing textured
        // widgets (NGUI's UITexture) of the UI root the camera sits in (its parent's hierarchy), in hierarchy order.
        public void Render()
        {
            // Skybox is handled as a solid fill of backgroundColor here, where Unity would draw
            // the skybox. cullingMask is not read, and only the UITexture widgets below are drawn,
            // not every renderer as in Unity.
            if (targetTexture != null && (clearFlags == CameraClearFlags.SolidColor || clearFlags == CameraClearFlags.Skybox))
                targetTexture.Fill(backgroundColor);
            if (targetTexture == null || transform.parent == null) return;
            foreach (UITexture widget in transform.parent.GetComponentsInChildren<UITexture>(false))
                if (widget.enabled && widget.mainTexture != null && widget.mainTexture.texels.Length > 0) Draw(widget);
        }

        private void Draw(UITexture zWidget)
        {
            Texture source = zWidget.mainTexture;
            // A camera-feed material (the project's feed shader) samples its texture between the corner UVs it is given.
            Vector4 bottom = zWidget.material != null ? zWidget.material.GetVector("_FeedUVBottom") : default;
            Vector4 top = zWidget.material != null ? zWidget.material.GetVector("_FeedUVTop") : default;
            if (bottom == default(Vector4) && top == default(Vector4)) { bottom = new Vector4(0f, 0f, 1f, 0f); top = new Vector4(0f, 1f, 1f, 1f); }
            Vector3 lo = WorldToScreenPoint(zWidget.transform.TransformPoint(new Vector3(-zWidget.width / 2f, -zWidget.height / 2f, 0f)));
            Vector3 hi = WorldToScreenPoint(zWidget.transform.TransformPoint(new Vector3(zWidget.width / 2f, zWidget.height / 2f, 0f)));
            Color32[] src = source.texels, dst = targetTexture.texels;
            int sw = source.width, sh = source.height, tw = targetTexture.width;
            for (int y = Math.Max(0, (int)lo.y); y < Math.Min(targetTexture.height, (int)Math.Ceiling(hi.y)); y++)
            {
                float t = (y + 0.5f - lo.y) / (hi.y - lo.y);
                float u0 = bottom.x + (top.x - bottom.x) * t, u1 = bottom.z + (top.z - bottom.z) * t;
                float v0 = bottom.y + (top.y - bottom.y) * t, v1 = bottom.w + (top.w - bottom.w) * t;
                for (int x = Math.Max(0, (int)lo.x); x < Math.Min(tw, (int)Math.Ceiling(hi.x)); x++)
                {
                    float s = (x + 0.5f - lo.x) / (hi.x - lo.x);
                    int u = Math.Clamp((int)((u0 + (u1 - u0) * s) * sw), 0, sw - 1);
                    int v = Math.Clamp((int)((v0 + (v1 - v0) * s) * sh), 0, sh - 1);
                    Color32 above = src[v * sw + u];
                    int i = y * tw + x;
                    if (above.a == 255) dst[i] = above;
                    else if (above.a > 0) dst[i] = Color.Lerp(dst[i], above, above.a / 255f);
                }
            }
        }

        private float HalfHeightAt(float zDepth) => orthographic ? orthographicSize : zDepth * MathF.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);

        public Vector3 WorldToScreenPoint(Vector3 zWorld)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (zWorld - transform.position);
            float halfH = HalfHeightAt(local.z);
            if (halfH == 0f) return new Vector3(pixelWidth * 0.5f, pixelHeight * 0.5f, local.z);
            return new Vector3((local.x / (halfH * aspect) + 1f) * 0.5f * pixelWidth, (local.y / halfH + 1f) * 0.5f * pixelHeight, local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 zScreen)
        {
            float halfH = HalfHeightAt(zScreen.z);
            Vector3 local = new Vector3((zScreen.x / pixelWidth * 2f - 1f) * halfH * aspect, (zScreen.y / pixelHeight * 2f - 1f) * halfH, zScreen.z);
            return transform.position + transform.rotation * local;
        }

        public Ray ScreenPointToRay(Vector3 zScreen)
        {
            Vector3 origin = ScreenToWorldPoint(new Vector3(zScreen.x, zScreen.y, nearClipPlane));
            Vector3 direction = orthographic ? transform.rotation * Vector3.forward : origin - transform.position;
            return new Ray(origin, direction);
        }
    }

    public class Renderer : Component
    {
        private Material[] shared = new Material[0];
        private bool instanced;

        public bool enabled { get; set; } = true;
        public Material[] sharedMaterials { get => (Material[])shared.Clone(); set { shared = value != null ? (Material[])value.Clone() : new Material[0]; instanced = false; } }
        public Material sharedMaterial { get => shared.Length > 0 ? shared[0] : null; set => sharedMaterials = new[] { value }; }

        // As in Unity, reading material(s) gives this renderer its own copies of the shared materials.
        public Material[] materials
        {
            get
            {
                if (!instanced) { shared = Array.ConvertAll(shared, zM => zM != null ? new Material(zM) : null); instanced = true; }
                return (Material[])shared.Clone();
            }
            set { sharedMaterials = value; instanced = true; }
        }

        public Material material { get { Material[] m = materials; return m.Length > 0 ? m[0] : null; } set => materials = new[] { value }; }
    }

    public class MeshRenderer : Renderer { }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        /// <summary>
        /// A zero-size box at the transform's position in this stub, whereas Unity gives the
        /// world-space box around the collider's actual shape.
        /// </summary>
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);

        public virtual bool Raycast(Ray zRay, out RaycastHit zHitInfo, float zMaxDistance)
        {
            zHitInfo = default;
            if (!enabled || !bounds.IntersectRay(zRay, out float distance) || distance > zMaxDistance) return false;
            zHitInfo = new RaycastHit { point = zRay.GetPoint(distance), distance = distance, collider = this };
            return true;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        public override Bounds bounds
        {
            get
            {
                Vector3 half = size * 0.5f, lo = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), hi = -lo;
                for (int i = 0; i < 8; i++)
                {
                    Vector3 p = transform.TransformPoint(center + new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, (i & 4) == 0 ? -half.z : half.z));
                    lo = Vector3.Min(lo, p);
                    hi = Vector3.Max(hi, p);
                }
                Bounds result = new Bounds();
                result.SetMinMax(lo, hi);
                return result;
            }
        }

        // The ray is tested against the box in the collider's own space.
        public override bool Raycast(Ray zRay, out RaycastHit zHitInfo, float zMaxDistance)
        {
            zHitInfo = default;
            if (!enabled) return false;
            Vector3 localOrigin = transform.InverseTransformPoint(zRay.origin);
            Vector3 localDirection = transform.InverseTransformPoint(zRay.origin + zRay.direction) - localOrigin;
            if (!new Bounds(center, size).IntersectRay(new Ray(localOrigin, localDirection), out float localDistance)) return false;
            Vector3 point = transform.TransformPoint(localOrigin + localDirection.normalized * localDistance);
            float distance = Vector3.Distance(zRay.origin, point);
            if (distance > zMaxDistance) return false;
            zHitInfo = new RaycastHit { point = point, distance = distance, collider = this };
            return true;
        }
    }

    public class Light : Behaviour { }
}
