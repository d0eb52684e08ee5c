/*
 * Paints strokes on the CPU into a Color32 layer read back from the foreground render texture,
 * then writes it back and composites it over the WebCamDrawingImage picture onto the canvas
 * UITexture. A stroke runs first, continued, end: the first call syncs the layer, picks a cached
 * stamp for the tool and size and copies the layer as the stroke base; each continued call stamps
 * along the segment; the end writes the layer out. Stamp rectangles go onto a QuadStack shared
 * with DrawQuadColourSetter when one exists, and renderedQuads tracks how many are painted.
 */
using System.Collections.Generic;
using UnityEngine;

// Strokes become pixels on the drawing layer (DrawQuadColourSetter.toTex), shown over the picture beneath on the canvas.
public class DrawingUtil : SingletonMonoBehaviour<DrawingUtil>
{
    /// <summary>
    /// Layer size used while no DrawQuadColourSetter with a target exists; otherwise the target's
    /// size replaces it.
    /// </summary>
    private const int DEFAULT_WIDTH = 480;
    private const int DEFAULT_HEIGHT = 640;
    /// <summary>
    /// Coverage each accepted spray hit adds; three hits reach 1.05 and clamp to 1, so a pixel is
    /// fully covered after three.
    /// </summary>
    private const float SPRAY_STRENGTH = 0.35f;

    /// <summary>
    /// Brush footprint: size x size alpha values in GetPixels32 order (rows from the bottom), and
    /// the outer radius in stamp pixels.
    /// </summary>
    private class Stamp
    {
        public float[] alpha;
        public int size;
        public float radius;
    }

    private UITexture canvas;
    private Texture2D canvasTexture;
    private Texture2D layerTexture;
    private int layerWidth = DEFAULT_WIDTH;
    private int layerHeight = DEFAULT_HEIGHT;
    /// <summary>
    /// layer is the drawing itself; strokeBase is the layer as the stroke began, and every painted
    /// pixel is recomputed from it so overlapping stamps in one stroke do not stack; coverage is
    /// each pixel's strongest cover so far in the stroke, 0 to 1.
    /// </summary>
    private Color32[] layer;
    private Color32[] strokeBase;
    private float[] coverage;

    private readonly Dictionary<string, Stamp> stamps = new Dictionary<string, Stamp>();
    private BrushConstructor brushConstructor;
    /// <summary>
    /// Fixed seed gives the same sequence of spray hits each time the component is created.
    /// </summary>
    private readonly System.Random random = new System.Random(0);
    private Stamp stamp;
    private eDrawingToolType tool;
    private Color colour;

    private QuadStack ownQuadStack;
    /// <summary>
    /// Quads already painted into the layer; RenderNewQuads resumes from this index.
    /// </summary>
    private int renderedQuads;
    private bool inStroke;
    /// <summary>
    /// lastPoint is in layer pixels; lastInput and lastInputTime are in input space and feed
    /// DrawingSpeed.
    /// </summary>
    private Vector2 lastPoint;
    private Vector2 lastInput;
    private float lastInputTime;
    private float drawingSpeed;

    public UITexture Canvas
    {
        get { return canvas; }
        // Redraws only when a different canvas is assigned.
        set
        {
            if (canvas != value)
            {
                canvas = value;
                RenderCanvas();
            }
        }
    }

    public GuiDrawingZoomableImageView ZoomableCanvas { get; set; }

    public float DrawingSpeed
    {
        get { return drawingSpeed; }
    }

    /// <summary>
    /// Null unless the DrawQuadColourSetter singleton exists and has a toTex target, so callers
    /// treat a missing target as no setter.
    /// </summary>
    private DrawQuadColourSetter Setter
    {
        get
        {
            DrawQuadColourSetter setter = SingletonMonoBehaviour<DrawQuadColourSetter>.Instance;
            return setter != null && setter.toTex != null ? setter : null;
        }
    }

    /// <summary>
    /// Creates this object's own QuadStack on first use and gives it to the setter if the setter
    /// has none; otherwise the setter's stack is used, so both read the same quads.
    /// </summary>
    private QuadStack Quads
    {
        get
        {
            DrawQuadColourSetter setter = Setter;
            if (ownQuadStack == null)
            {
                ownQuadStack = gameObject.AddComponent<QuadStack>();
            }
            if (setter == null)
            {
                return ownQuadStack;
            }
            if (setter.quadStack == null)
            {
                setter.quadStack = ownQuadStack;
            }
            return setter.quadStack;
        }
    }

    /// <summary>
    /// Falls back to a new default tool state when the activity is not drawing.
    /// </summary>
    private static DrawingActivityToolState ToolState
    {
        get
        {
            DrawingActivityState state = SingletonMonoBehaviour<StateManager>.Instance.AppState.ActivityStateContainer.ActivityState as DrawingActivityState;
            return state != null ? state.ToolState : new DrawingActivityToolState();
        }
    }

    /// <summary>
    /// A non-drawing tool clears the stamp, which makes the stroke handlers do nothing; a missing
    /// size means MEDIUM and a missing colour means clear.
    /// </summary>
    public void ApplyBrush()
    {
        DrawingActivityToolState toolState = ToolState;
        tool = toolState.CurrentTool;
        if (!toolState.CurrentToolIsDrawingType)
        {
            stamp = null;
            return;
        }

        stamp = GetStamp(tool, toolState.CurrentToolSize ?? eDrawingToolSize.MEDIUM);
        colour = toolState.CurrentColour.HasValue ? ColourUtil.GetColour(toolState.CurrentColour.Value) : Color.clear;

        DrawQuadColourSetter setter = Setter;
        if (setter != null && setter.mat != null)
        {
            if (tool == eDrawingToolType.ERASER)
            {
                setter.SetShaderToEraser();
            }
            else
            {
                setter.SetShaderToBrush();
            }
            setter.SetColour(colour);
        }
    }

    /// <summary>
    /// Sync comes first so strokeBase is copied from a layer matching the foreground, and the
    /// setter snapshot is saved before any pixel changes.
    /// </summary>
    public void HandleFirstStrokeDrawingInput(Vector2 zPos)
    {
        SyncFromForeground();
        ApplyBrush();
        if (stamp == null)
        {
            return;
        }

        DrawQuadColourSetter setter = Setter;
        if (setter != null)
        {
            setter.SaveSnapshot();
        }

        strokeBase = (Color32[])layer.Clone();
        coverage = new float[layer.Length];
        // Earlier quads are dropped and the rendered count reset, so only this stroke's stamps are
        // painted.
        Quads.Clear(true);
        renderedQuads = 0;
        inStroke = true;
        drawingSpeed = 0f;
        lastInput = zPos;
        lastInputTime = Time.time;
        lastPoint = ToLayerPoint(zPos);

        AddStamp(lastPoint);
        RenderNewQuads();
    }

    public void HandleContinuedStrokeDrawingInput(Vector2 zPos, bool zInsideFrame)
    {
        // A continued input with no stroke open starts one instead.
        if (!inStroke)
        {
            HandleFirstStrokeDrawingInput(zPos);
            return;
        }

        float now = Time.time;
        // Speed is input distance per second, updated only when time has advanced, so two inputs
        // within one frame keep the last speed. Example: 30 units over 0.1 s gives 300.
        if (now > lastInputTime)
        {
            drawingSpeed = Vector2.Distance(zPos, lastInput) / (now - lastInputTime);
            lastInput = zPos;
            lastInputTime = now;
        }

        Vector2 point = ToLayerPoint(zPos);
        if (zInsideFrame)
        {
            // Stamps sit a quarter radius apart, half a radius for spray, never closer than one
            // pixel. Example: radius 20 and 50 pixels between points give spacing 5 and 10 stamps,
            // the last on the new point; the old point was stamped already.
            float spacing = Mathf.Max(1f, stamp.radius * (tool == eDrawingToolType.SPRAY ? 0.5f : 0.25f));
            int steps = Mathf.Max(1, Mathf.CeilToInt(Vector2.Distance(lastPoint, point) / spacing));
            for (int i = 1; i <= steps; i++)
            {
                AddStamp(Vector2.Lerp(lastPoint, point, (float)i / steps));
            }
            RenderNewQuads();
        }
        // lastPoint moves even outside the frame, so coming back in stamps from the new position
        // rather than across the gap.
        lastPoint = point;
    }

    public void HandleEndStrokeDrawingInput()
    {
        // Speed resets even when no stroke was open.
        drawingSpeed = 0f;
        if (!inStroke)
        {
            return;
        }

        // Ending releases the stroke arrays, writes the CPU layer to the foreground target and
        // redraws the canvas.
        inStroke = false;
        strokeBase = null;
        coverage = null;
        WriteLayerToForeground();
        RenderCanvas();
    }

    public void RenderIntoNextStep()
    {
        // Any open stroke is written out before toTex is copied into fromTex; the layer is then
        // read back and the canvas redrawn.
        HandleEndStrokeDrawingInput();
        DrawQuadColourSetter setter = Setter;
        if (setter != null && setter.fromTex != null)
        {
            Graphics.Blit(setter.toTex, setter.fromTex);
            setter.SetTex();
        }
        SyncFromForeground();
        RenderCanvas();
    }

    public void Undo()
    {
        // An open stroke is written out before the setter steps back; with no setter or no undo
        // levels nothing changes.
        HandleEndStrokeDrawingInput();
        DrawQuadColourSetter setter = Setter;
        if (setter == null || setter.UndoLevelsAvailable <= 0)
        {
            return;
        }

        Quads.Clear(true);
        setter.UndoForegroundTex();
        SyncFromForeground();
        RenderCanvas();
    }

    /// <summary>
    /// With a setter its target is cleared and read back; without one the layer is zeroed, which is
    /// transparent black.
    /// </summary>
    public void Clear()
    {
        inStroke = false;
        DrawQuadColourSetter setter = Setter;
        if (setter != null)
        {
            setter.ClearFg();
        }
        else if (layer != null)
        {
            System.Array.Clear(layer, 0, layer.Length);
        }
        SyncFromForeground();
        RenderCanvas();
    }

    /// <summary>
    /// A null texture leaves the target alone but still re-reads and redraws.
    /// </summary>
    public void SetForegroundTex(Texture2D zTexture)
    {
        inStroke = false;
        DrawQuadColourSetter setter = Setter;
        if (setter != null && zTexture != null)
        {
            setter.SetForegroundTex(zTexture);
        }
        SyncFromForeground();
        RenderCanvas();
    }

    /// <summary>
    /// Reallocates the layer and its staging texture only when missing or resized; a new layer
    /// starts fully transparent.
    /// </summary>
    private void EnsureLayer(int zWidth, int zHeight)
    {
        if (layer == null || layerWidth != zWidth || layerHeight != zHeight)
        {
            layerWidth = zWidth;
            layerHeight = zHeight;
            layer = new Color32[zWidth * zHeight];
            layerTexture = TextureHelper.CreateTexture2DWithDefaultSettings(zWidth, zHeight, TextureFormat.ARGB32, false);
        }
    }

    /// <summary>
    /// Without a setter only the layer's existence is ensured. With one, toTex is read back through
    /// RenderTexture.active, and the previous active target is restored so later rendering is not
    /// redirected.
    /// </summary>
    private void SyncFromForeground()
    {
        DrawQuadColourSetter setter = Setter;
        if (setter == null)
        {
            EnsureLayer(layerWidth, layerHeight);
            return;
        }

        RenderTexture foreground = setter.toTex;
        EnsureLayer(foreground.width, foreground.height);
        RenderTexture previous = RenderTexture.active;
        RenderTexture.active = foreground;
        layerTexture.ReadPixels(new Rect(0, 0, layerWidth, layerHeight), 0, 0);
        layerTexture.Apply();
        RenderTexture.active = previous;
        // layer is replaced by a new array here, so any copy taken before the sync no longer is
        // the layer.
        layer = layerTexture.GetPixels32();
    }

    private void WriteLayerToForeground()
    {
        DrawQuadColourSetter setter = Setter;
        // Without a setter the layer stays on the CPU only.
        if (setter == null)
        {
            return;
        }

        layerTexture.SetPixels32(layer);
        layerTexture.Apply();
        Graphics.Blit(layerTexture, setter.toTex);
    }

    /// <summary>
    /// Width share of a zWidth x zHeight target that holds the layer at its own aspect, capped at
    /// 1. Example: a 480x640 layer in a 960x640 target gives 640 * 480 / 640 / 960 = 0.5, so the
    /// layer fills the middle half; a narrower target gives 1.
    /// </summary>
    private float RegionFraction(int zWidth, int zHeight)
    {
        return Mathf.Min(1f, (float)zHeight * layerWidth / layerHeight / zWidth);
    }

    /// <summary>
    /// Input is measured from the canvas centre. Without a canvas, u = x / layerWidth + 0.5, so x =
    /// 0 maps to the middle column. With one, the offset from the canvas position is divided by
    /// zoom and canvas size, mapped through uvRect, then narrowed to the centred region the layer
    /// fills. Example: region 0.5 and u = 0.5 give (0.5 - 0.25) / 0.5 = 0.5.
    /// </summary>
    private Vector2 ToLayerPoint(Vector2 zPos)
    {
        float u = zPos.x / layerWidth + 0.5f;
        float v = zPos.y / layerHeight + 0.5f;
        if (canvas != null)
        {
            Transform canvasTransform = canvas.transform;
            // Zoom comes from the x scale only; zero or negative falls back to 1 so the division
            // is defined.
            float zoom = canvasTransform.localScale.x > 0f ? canvasTransform.localScale.x : 1f;
            Rect uvRect = canvas.uvRect;
            u = uvRect.xMin + ((zPos.x - canvasTransform.localPosition.x) / zoom / Mathf.Max(1, canvas.width) + 0.5f) * uvRect.width;
            v = uvRect.yMin + ((zPos.y - canvasTransform.localPosition.y) / zoom / Mathf.Max(1, canvas.height) + 0.5f) * uvRect.height;

            RenderTexture target = canvas.mainTexture as RenderTexture;
            if (target != null)
            {
                float region = RegionFraction(target.width, target.height);
                u = (u - (1f - region) / 2f) / region;
            }
        }
        return new Vector2(u * layerWidth, v * layerHeight);
    }

    /// <summary>
    /// Builds each stamp once per tool and size and caches it under the two enum names joined by an
    /// underscore, such as SPRAY_MEDIUM.
    /// </summary>
    private Stamp GetStamp(eDrawingToolType zTool, eDrawingToolSize zSize)
    {
        string key = zTool + "_" + zSize;
        Stamp result;
        if (!stamps.TryGetValue(key, out result))
        {
            result = BuildStamp(zTool, zSize);
            stamps[key] = result;
        }
        return result;
    }

    /// <summary>
    /// Settings and size come from their singletons when present. Inner and outer radii are the
    /// setting's values times the size, clamped to 0..1; without settings the inner radius is 0 for
    /// spray and 0.8 otherwise, the outer 1.
    /// </summary>
    private Stamp BuildStamp(eDrawingToolType zTool, eDrawingToolSize zSize)
    {
        BrushSettingUtil settingUtil = SingletonMonoBehaviour<BrushSettingUtil>.Instance;
        BrushSetting setting = settingUtil != null ? settingUtil.GetBrush(zTool) : null;
        BrushSizeUtil sizeUtil = SingletonMonoBehaviour<BrushSizeUtil>.Instance;
        float size = sizeUtil != null ? sizeUtil.GetBrushSize(zSize, zTool) : 0f;
        if (size <= 0f)
        {
            // Missing or non-positive size falls back to 0.15 for small, 0.6 for large and 0.3
            // otherwise.
            size = zSize == eDrawingToolSize.SMALL ? 0.15f : zSize == eDrawingToolSize.LARGE ? 0.6f : 0.3f;
        }

        bool spray = zTool == eDrawingToolType.SPRAY;
        BrushConstructor.eFallOff falloff = setting != null ? setting.FallOff : spray ? BrushConstructor.eFallOff.LINEAR_SQUARED : BrushConstructor.eFallOff.LINEAR;
        if (falloff == BrushConstructor.eFallOff.CURVE || falloff == BrushConstructor.eFallOff.SOFTSPRAY)
        {
            // this constructor has no curves of its own
            falloff = BrushConstructor.eFallOff.LINEAR_SQUARED;
        }

        BrushConstructor constructor = GetBrushConstructor();
        constructor.InnerRadiusNormalised = Mathf.Clamp01((setting != null ? setting.InnerRadius : spray ? 0f : 0.8f) * size);
        constructor.OuterRadiusNormalised = Mathf.Clamp01((setting != null ? setting.OuterRadius : 1f) * size);
        constructor.Falloff = falloff;
        // White colour leaves the brush shape in alpha only, which is all the stamp keeps.
        constructor.BrushColour = Color.white;
        constructor.AlphaMultiplier = setting != null ? setting.Alpha : 1f;

        Texture2D brush = (Texture2D)constructor.RenderBrush();
        Color32[] pixels = brush.GetPixels32();
        Stamp result = new Stamp();
        result.size = brush.width;
        // Example: outer radius 0.3 on a 64-pixel brush gives 0.3 * 64 / 2 = 9.6 pixels.
        result.radius = constructor.OuterRadiusNormalised * brush.width / 2f;
        result.alpha = new float[pixels.Length];
        for (int i = 0; i < pixels.Length; i++)
        {
            result.alpha[i] = pixels[i].a / 255f;
        }
        return result;
    }

    /// <summary>
    /// Created once as a child with a MeshRenderer and an unlit transparent material, then reused
    /// for every stamp build.
    /// </summary>
    private BrushConstructor GetBrushConstructor()
    {
        if (brushConstructor == null)
        {
            GameObject brushObject = new GameObject("DrawingUtilBrush");
            brushObject.transform.parent = transform;
            brushObject.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Unlit/Transparent"));
            brushConstructor = brushObject.AddComponent<BrushConstructor>();
        }
        return brushConstructor;
    }

    private void AddStamp(Vector2 zCentre)
    {
        // A stamp-sized square centred on the point, in layer pixels.
        Quads.Push(new Rect(zCentre.x - stamp.size / 2f, zCentre.y - stamp.size / 2f, stamp.size, stamp.size));
    }

    /// <summary>
    /// Paints only quads pushed since the last call, so each quad is painted once per stroke.
    /// </summary>
    private void RenderNewQuads()
    {
        List<Rect> quads = Quads.Quads;
        for (; renderedQuads < quads.Count; renderedQuads++)
        {
            RenderQuad(quads[renderedQuads]);
        }
    }

    /// <summary>
    /// Rounds the quad corner to whole pixels and skips stamp pixels outside the layer or with zero
    /// alpha. Spray hits a pixel with probability equal to its alpha and adds SPRAY_STRENGTH; other
    /// tools raise coverage to the stamp alpha only, never adding, so overlaps do not darken.
    /// </summary>
    private void RenderQuad(Rect zQuad)
    {
        int left = Mathf.RoundToInt(zQuad.x);
        int bottom = Mathf.RoundToInt(zQuad.y);
        int size = stamp.size;
        for (int sy = 0; sy < size; sy++)
        {
            int y = bottom + sy;
            if (y < 0 || y >= layerHeight)
            {
                continue;
            }
            for (int sx = 0; sx < size; sx++)
            {
                int x = left + sx;
                float a = stamp.alpha[sy * size + sx];
                if (x < 0 || x >= layerWidth || a <= 0f)
                {
                    continue;
                }

                int i = y * layerWidth + x;
                if (tool == eDrawingToolType.SPRAY)
                {
                    if (random.NextDouble() >= a)
                    {
                        continue;
                    }
                    coverage[i] = Mathf.Min(1f, coverage[i] + SPRAY_STRENGTH);
                }
                else if (a > coverage[i])
                {
                    coverage[i] = a;
                }
                else
                {
                    continue;
                }
                // Computed from strokeBase, not layer, so the result depends only on the pixel's
                // final coverage in this stroke.
                layer[i] = Paint(strokeBase[i], coverage[i]);
            }
        }
    }

    /// <summary>
    /// Eraser scales base alpha by 1 - cover: alpha 200 at cover 0.5 gives 100. Other tools lay the
    /// colour over the base: keep = base alpha * (1 - cover), alpha = cover + keep, colours
    /// weighted by the two; a transparent base gives the pure colour at alpha = cover. Cover is
    /// above zero on every call, so alpha is never zero.
    /// </summary>
    private Color32 Paint(Color32 zBase, float zCover)
    {
        if (tool == eDrawingToolType.ERASER)
        {
            zBase.a = (byte)Mathf.RoundToInt(zBase.a * (1f - zCover));
            return zBase;
        }

        Color below = zBase;
        float keep = below.a * (1f - zCover);
        float alpha = zCover + keep;
        return new Color((colour.r * zCover + below.r * keep) / alpha, (colour.g * zCover + below.g * keep) / alpha, (colour.b * zCover + below.b * keep) / alpha, alpha);
    }

    /// <summary>
    /// Columns outside the centred region are white. Inside, each pixel reads the layer by nearest
    /// lookup and the picture bilinearly at that layer pixel's centre, lerps picture to layer by
    /// layer alpha and keeps the higher alpha. Example: a 960x640 target over a 480x640 layer gives
    /// regionLeft 240, and x = 240 reads lx = 0.
    /// </summary>
    private void RenderCanvas()
    {
        if (canvas == null)
        {
            return;
        }
        if (layer == null)
        {
            // The layer may not exist yet when a canvas is first assigned.
            SyncFromForeground();
        }

        RenderTexture target = canvas.mainTexture as RenderTexture;
        int width = target != null ? target.width : layerWidth;
        int height = target != null ? target.height : layerHeight;
        // The staging texture is reused until the target size changes.
        if (canvasTexture == null || canvasTexture.width != width || canvasTexture.height != height)
        {
            canvasTexture = TextureHelper.CreateTexture2DWithDefaultSettings(width, height, TextureFormat.ARGB32, false);
        }

        WebCamDrawingImage drawingImage = SingletonMonoBehaviour<WebCamDrawingImage>.Instance;
        Texture2D picture = drawingImage != null ? drawingImage.GetDrawingImageFromMaterial() : null;
        int regionWidth = Mathf.RoundToInt(width * RegionFraction(width, height));
        int regionLeft = (width - regionWidth) / 2;
        Color32[] pixels = new Color32[width * height];
        for (int y = 0; y < height; y++)
        {
            int ly = y * layerHeight / height;
            for (int x = 0; x < width; x++)
            {
                if (x < regionLeft || x >= regionLeft + regionWidth)
                {
                    pixels[y * width + x] = Color.white;
                    continue;
                }
                int lx = (x - regionLeft) * layerWidth / regionWidth;
                Color below = picture != null ? picture.GetPixelBilinear((lx + 0.5f) / layerWidth, (ly + 0.5f) / layerHeight) : Color.white;
                Color above = layer[ly * layerWidth + lx];
                Color shown = Color.Lerp(below, above, above.a);
                shown.a = Mathf.Max(below.a, above.a);
                pixels[y * width + x] = shown;
            }
        }
        canvasTexture.SetPixels32(pixels);
        canvasTexture.Apply();

        // A render texture target is drawn into; otherwise the staging texture becomes the canvas
        // texture.
        if (target != null)
        {
            Graphics.Blit(canvasTexture, target);
        }
        else
        {
            canvas.mainTexture = canvasTexture;
        }
        canvas.MarkAsChanged();
    }
}
