/*
 * Renders brush tip textures for the drawing tools and hands the current one to the stroke
 * renderer. Start creates a hidden brush instance whose material is shared with the QuadStack on
 * the "StrokeMesh" object, then renders and caches a texture for every tool and size. Apply finds
 * the cached texture for the current tool and size, building it on a miss, and puts it on that
 * shared material so the QuadStack draws strokes with it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class BrushView : MonoBehaviour 
{
	public GameObject brushPrefab;
	public QuadStack quadStack;

	private GameObject brushInstance;
	private MeshRenderer brushRenderer;

	/// <summary>
	/// Textures already rendered, matched by BrushSetting reference and size; entries are only ever
	/// appended.
	/// </summary>
	private List<BrushSettingSizeTex> brushTexList = new List<BrushSettingSizeTex>();

	private DrawingActivityState DrawingActivityState
	{
		get { return StateManager.Instance.AppState.ActivityStateContainer.ActivityState as DrawingActivityState; }
	}

	/// <summary>
	/// Outside the drawing activity this returns a new default tool state, so callers never get
	/// null here.
	/// </summary>
	private DrawingActivityToolState ToolState
	{
		get
		{
			if (DrawingActivityState == null)
			{
                return new DrawingActivityToolState();
			}
			return DrawingActivityState.ToolState;
		}
	}

	void Start () 
	{
        brushInstance = Instantiate(brushPrefab);
        brushInstance.transform.parent = transform;
        brushInstance.transform.localPosition = Vector2.zero;

        var strokeMeshPrefab = GameObject.Find("StrokeMesh");
		// Replaces whatever QuadStack was assigned in the inspector with the one found on the
		// object named "StrokeMesh".
		quadStack = strokeMeshPrefab.GetComponent<QuadStack>();

		brushRenderer = brushInstance.GetComponent<MeshRenderer>();
		quadStack.renderMaterial = brushRenderer.sharedMaterial;
		// Only the brush's material is used; its own mesh is never shown.
		brushRenderer.enabled = false;

        BuildAllBrushes();
	}

	public void Apply()
	{
		BrushSetting setting = BrushSettingUtil.Instance.GetBrush(ToolState.CurrentTool);
		if (setting == null)
		{
			return;
		}

		Texture brushTexture = null;
		brushTexture = GetBrushSettingSizeTex(setting);
		if (brushTexture == null)
		{
			// A miss builds and caches the texture for the current tool and size, so the second
			// lookup finds it.
			BuildAndCacheBrush(ToolState.CurrentTool, ToolState.CurrentToolSize.Value);
			brushTexture = GetBrushSettingSizeTex(setting);
		}

		// sharedMaterial is the same material object the QuadStack holds, so changing its texture
		// changes what strokes are drawn with.
		brushRenderer.sharedMaterial.mainTexture = brushTexture;
		quadStack.renderMaterial = brushRenderer.sharedMaterial;
	}

	public float BrushSize
	{
		get
		{
			Dbg.AssertMessage(ToolState.CurrentToolSize.HasValue, "Shouldn't be accessing BrushSize when you aren't using a brush size compatible tool.");
			return BrushSizeUtil.Instance.GetBrushSize(ToolState.CurrentToolSize.Value, ToolState.CurrentTool);
		}
	}

	public void BuildAllBrushes()
	{
		BuildAndCacheBrush(eDrawingToolType.BRUSH, eDrawingToolSize.SMALL);
		BuildAndCacheBrush(eDrawingToolType.BRUSH, eDrawingToolSize.MEDIUM);
		BuildAndCacheBrush(eDrawingToolType.BRUSH, eDrawingToolSize.LARGE);

		BuildAndCacheBrush(eDrawingToolType.SPRAY, eDrawingToolSize.SMALL);
		BuildAndCacheBrush(eDrawingToolType.SPRAY, eDrawingToolSize.MEDIUM);
		BuildAndCacheBrush(eDrawingToolType.SPRAY, eDrawingToolSize.LARGE);

		BuildAndCacheBrush(eDrawingToolType.ERASER, eDrawingToolSize.SMALL);
		BuildAndCacheBrush(eDrawingToolType.ERASER, eDrawingToolSize.MEDIUM);
		BuildAndCacheBrush(eDrawingToolType.ERASER, eDrawingToolSize.LARGE);
	}

	private void BuildAndCacheBrush(eDrawingToolType zDrawingToolType, eDrawingToolSize zToolSize)
	{
		BrushSetting brushSetting = BrushSettingUtil.Instance.GetBrush(zDrawingToolType);
		float brushSize = BrushSizeUtil.Instance.GetBrushSize(zToolSize, zDrawingToolType);

		BrushConstructor constructor = brushInstance.GetComponent<BrushConstructor>();
		// Each radius is the setting's radius scaled by the size value and clamped to 0..1; an
		// outer radius of 0.4 at size 3 gives 1.2, which clamps to 1.
		constructor.InnerRadiusNormalised = Mathf.Clamp01(brushSetting.InnerRadius * brushSize);
		constructor.OuterRadiusNormalised = Mathf.Clamp01(brushSetting.OuterRadius * brushSize);
		constructor.Falloff = brushSetting.FallOff;
		constructor.BrushColour = Color.white;
		constructor.AlphaMultiplier = 1f;

		Texture brushTexture = constructor.RenderBrush();

		BrushSettingSizeTex texToAddToList = new BrushSettingSizeTex();
		texToAddToList.texture = brushTexture;
		texToAddToList.setting = brushSetting;
		texToAddToList.size = zToolSize;

		brushTexList.Add(texToAddToList);
	}

	private Texture GetBrushSettingSizeTex(BrushSetting zSetting)
	{
		foreach (BrushSettingSizeTex sizeTex in brushTexList)
		{
			// CurrentToolSize is nullable; when the tool has no size nothing matches and null is
			// returned.
			if (sizeTex.setting == zSetting && sizeTex.size == ToolState.CurrentToolSize)
			{
				return sizeTex.texture;
			}
		}
		return null;
	}

	private class BrushSettingSizeTex
	{
		public BrushSetting setting;
		public eDrawingToolSize size;
		public Texture texture;
	}
}
