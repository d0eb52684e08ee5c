// Stand-in for NGUI (UIRect, UIWidget, UIBasicSprite, UISprite, UITexture, UILabel, UIDrawCall, UIPanel): widgets hold
// their values (size, pivot, colour, depth, text, texture); corners come from size and pivot through the transform.
using System;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public enum AnchorUpdate { OnEnable, OnUpdate, OnStart }

    [Serializable]
    public class AnchorPoint
    {
        public Transform target;
        public float relative;
        public int absolute;
        public AnchorPoint() { }
        public AnchorPoint(float zRelative) { relative = zRelative; }
    }

    public AnchorPoint leftAnchor = new AnchorPoint(0f), rightAnchor = new AnchorPoint(1f);
    public AnchorPoint bottomAnchor = new AnchorPoint(0f), topAnchor = new AnchorPoint(1f);
    public AnchorUpdate updateAnchors = AnchorUpdate.OnUpdate;

    public Transform cachedTransform => transform;
    public abstract float alpha { get; set; }
    public abstract Vector3[] localCorners { get; }

    public virtual Vector3[] worldCorners
    {
        get
        {
            Vector3[] c = localCorners;
            for (int i = 0; i < 4; i++) c[i] = transform.TransformPoint(c[i]);
            return c;
        }
    }

    // Sides: left, top, right, bottom midpoints, in zRelativeTo's space (world space when null).
    public virtual Vector3[] GetSides(Transform zRelativeTo)
    {
        Vector3[] c = worldCorners;
        Vector3[] s = { (c[0] + c[1]) * 0.5f, (c[1] + c[2]) * 0.5f, (c[2] + c[3]) * 0.5f, (c[3] + c[0]) * 0.5f };
        if (zRelativeTo != null) for (int i = 0; i < 4; i++) s[i] = zRelativeTo.InverseTransformPoint(s[i]);
        return s;
    }

    public void UpdateAnchors() { OnAnchor(); }
    protected virtual void OnAnchor() { }
}

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected Pivot mPivot = Pivot.Center;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth;
    [NonSerialized] protected bool mChanged = true;
    [NonSerialized] private UIDrawCall mDrawCall;

    public Color color { get => mColor; set { if (!mColor.Equals(value)) { mColor = value; MarkAsChanged(); } } }
    public override float alpha { get => mColor.a; set { Color c = mColor; c.a = value; color = c; } }
    public int width { get => mWidth; set { if (mWidth != value) { mWidth = value; MarkAsChanged(); } } }
    public int height { get => mHeight; set { if (mHeight != value) { mHeight = value; MarkAsChanged(); } } }
    public int depth { get => mDepth; set { if (mDepth != value) { mDepth = value; MarkAsChanged(); } } }
    public Pivot pivot { get => mPivot; set { if (mPivot != value) { mPivot = value; MarkAsChanged(); } } }
    public Vector2 pivotOffset => NGUIMath.GetPivotOffset(mPivot);
    public Vector2 localSize => new Vector2(mWidth, mHeight);
    public UIDrawCall drawCall { get => mDrawCall; set => mDrawCall = value; }
    public virtual Material material { get => null; set { } }
    public virtual Texture mainTexture { get => null; set { } }
    internal bool hasChanged => mChanged;

    public UIPanel panel => GetComponentInParent<UIPanel>();

    public virtual void MarkAsChanged() { mChanged = true; }
    internal void ClearChanged() { mChanged = false; }

    public void SetDimensions(int zWidth, int zHeight) { width = zWidth; height = zHeight; }

    public override Vector3[] localCorners
    {
        get
        {
            Vector2 p = pivotOffset;
            float x0 = -p.x * mWidth, y0 = -p.y * mHeight, x1 = x0 + mWidth, y1 = y0 + mHeight;
            return new[] { new Vector3(x0, y0, 0f), new Vector3(x0, y1, 0f), new Vector3(x1, y1, 0f), new Vector3(x1, y0, 0f) };
        }
    }

    public Vector3 worldCenter
    {
        get
        {
            Vector3[] c = localCorners;
            return transform.TransformPoint((c[0] + c[2]) * 0.5f);
        }
    }

    public virtual Bounds CalculateBounds()
    {
        Vector3[] c = localCorners;
        Bounds b = new Bounds(c[0], Vector3.zero);
        b.SetMinMax(c[0], c[2]);
        return b;
    }

    public void ResizeCollider()
    {
        BoxCollider box = GetComponent<BoxCollider>();
        if (box == null) return;
        Bounds b = CalculateBounds();
        box.center = b.center;
        box.size = new Vector3(b.size.x, b.size.y, box.size.z);
    }

    // Anchors with a target place this widget's edges at relative/absolute positions on the target's rectangle.
    protected override void OnAnchor()
    {
        Transform parent = transform.parent;
        float left = Edge(leftAnchor, parent, true), right = Edge(rightAnchor, parent, true);
        float bottom = Edge(bottomAnchor, parent, false), top = Edge(topAnchor, parent, false);
        Vector3 pos = transform.localPosition;
        Vector2 p = pivotOffset;
        if (!float.IsNaN(left) && !float.IsNaN(right))
        {
            mWidth = Mathf.Max(2, Mathf.RoundToInt(right - left));
            pos.x = left + p.x * mWidth;
        }
        if (!float.IsNaN(bottom) && !float.IsNaN(top))
        {
            mHeight = Mathf.Max(2, Mathf.RoundToInt(top - bottom));
            pos.y = bottom + p.y * mHeight;
        }
        transform.localPosition = pos;
        MarkAsChanged();
    }

    private static float Edge(AnchorPoint zAnchor, Transform zParent, bool zHorizontal)
    {
        if (zAnchor.target == null) return float.NaN;
        UIRect rect = zAnchor.target.GetComponent<UIRect>();
        Vector3 a, b;
        if (rect != null)
        {
            Vector3[] s = rect.GetSides(zParent);
            a = zHorizontal ? s[0] : s[3];
            b = zHorizontal ? s[2] : s[1];
        }
        else a = b = zParent != null ? zParent.InverseTransformPoint(zAnchor.target.position) : zAnchor.target.position;
        return (zHorizontal ? Mathf.Lerp(a.x, b.x, zAnchor.relative) : Mathf.Lerp(a.y, b.y, zAnchor.relative)) + zAnchor.absolute;
    }
}

public class UIBasicSprite : UIWidget
{
    [SerializeField] protected float mFillAmount = 1f;
    public float fillAmount { get => mFillAmount; set { float f = Mathf.Clamp01(value); if (mFillAmount != f) { mFillAmount = f; MarkAsChanged(); } } }
}

public class UISprite : UIBasicSprite
{
    [SerializeField] private string mSpriteName;
    public string spriteName { get => mSpriteName; set { if (mSpriteName != value) { mSpriteName = value; MarkAsChanged(); } } }
}

public class UITexture : UIBasicSprite
{
    [SerializeField] private Texture mTexture;
    [SerializeField] private Material mMat;
    [SerializeField] private Rect mRect = new Rect(0f, 0f, 1f, 1f);

    public override Texture mainTexture { get => mTexture != null ? mTexture : mMat?.mainTexture; set { if (mTexture != value) { mTexture = value; MarkAsChanged(); } } }
    public override Material material { get => mMat; set { if (mMat != value) { mMat = value; MarkAsChanged(); } } }
    public Rect uvRect { get => mRect; set { if (!mRect.Equals(value)) { mRect = value; MarkAsChanged(); } } }
}

public class UILabel : UIWidget
{
    [SerializeField] private string mText = string.Empty;
    [SerializeField] private int mFontSize = 16;
    [SerializeField] private Font mTrueTypeFont;
    public int maxLineCount;

    public string text { get => mText; set { value = value ?? string.Empty; if (mText != value) { mText = value; MarkAsChanged(); } } }
    public int fontSize { get => mFontSize; set { if (mFontSize != value) { mFontSize = value; MarkAsChanged(); } } }
    public Font trueTypeFont { get => mTrueTypeFont; set { if (mTrueTypeFont != value) { mTrueTypeFont = value; MarkAsChanged(); } } }

    // Lays the text out at half a font size per character across the width and sets the height to fit the lines.
    public void ProcessText()
    {
        // Characters per line are estimated from a fixed width of half the font size per
        // character, whatever the font, and height is always rewritten. NGUI measures the glyphs
        // of the label's font, wraps at words and changes height only when the label's overflow is
        // set to resize it, so heights from this stub can differ from NGUI's.
        int perLine = Mathf.Max(1, Mathf.FloorToInt(mWidth / Mathf.Max(1f, mFontSize * 0.5f)));
        int lines = 0;
        foreach (string line in mText.Split('\n')) lines += Mathf.Max(1, Mathf.CeilToInt(line.Length / (float)perLine));
        if (maxLineCount > 0) lines = Mathf.Min(lines, maxLineCount);
        height = Mathf.Max(2, lines * mFontSize);
    }
}

/// <summary>
/// In NGUI, UIDrawCall is a MonoBehaviour that builds and renders a mesh. Here it is a plain object
/// holding only the two materials, and nothing is drawn.
/// </summary>
public class UIDrawCall
{
    public Material baseMaterial;
    public Material dynamicMaterial;
}

public class UIPanel : UIRect
{
    [SerializeField] private float mAlpha = 1f;
    [SerializeField] private int mDepth;
    [SerializeField] private Vector4 mClipRange;
    [SerializeField] private Vector2 mClipOffset;

    public override float alpha { get => mAlpha; set => mAlpha = Mathf.Clamp01(value); }
    public int depth { get => mDepth; set => mDepth = value; }
    public Vector4 baseClipRegion { get => mClipRange; set => mClipRange = value; }
    public Vector2 clipOffset { get => mClipOffset; set => mClipOffset = value; }
    public bool hasClipping => mClipRange.z > 0f && mClipRange.w > 0f;
    public float width => hasClipping ? mClipRange.z : Screen.width;
    public float height => hasClipping ? mClipRange.w : Screen.height;

    public void SetRect(float zX, float zY, float zWidth, float zHeight) { mClipRange = new Vector4(zX, zY, zWidth, zHeight); }

    public override Vector3[] localCorners
    {
        get
        {
            float cx = hasClipping ? mClipRange.x + mClipOffset.x : 0f, cy = hasClipping ? mClipRange.y + mClipOffset.y : 0f;
            float x0 = cx - width * 0.5f, y0 = cy - height * 0.5f, x1 = x0 + width, y1 = y0 + height;
            return new[] { new Vector3(x0, y0, 0f), new Vector3(x0, y1, 0f), new Vector3(x1, y1, 0f), new Vector3(x1, y0, 0f) };
        }
    }

    public void RebuildAllDrawCalls() { UpdateDrawCalls(true); }
    public void Refresh() { UpdateDrawCalls(false); }
    public void ForceLateUpdate() { UpdateDrawCalls(false); }
    private void LateUpdate() { UpdateDrawCalls(false); }

    // Each widget of this panel that has a material gets a draw call with its own copy of that material.
    private void UpdateDrawCalls(bool zAll)
    {
        // NGUI batches widgets that share a material into one draw call; this stub never batches,
        // so each widget with a material keeps a draw call of its own.
        foreach (UIWidget w in GetComponentsInChildren<UIWidget>())
        {
            if (w.panel != this || (!zAll && !w.hasChanged)) continue;
            Material m = w.material;
            if (m == null) w.drawCall = null;
            else
            {
                if (w.drawCall == null || w.drawCall.baseMaterial != m) w.drawCall = new UIDrawCall { baseMaterial = m, dynamicMaterial = new Material(m) };
                if (w.mainTexture != null) w.drawCall.dynamicMaterial.mainTexture = w.mainTexture;
            }
            w.ClearChanged();
        }
    }
}
