/*
 * Visualises a font's glyph atlas by placing one scaled cube over each glyph rectangle on the
 * texture shown in fontTextureDisplay. Update polls the font's character count and rebuilds when
 * it changes. The Redraw cheat zeroes the stored count to force a rebuild. Cubes are pooled under
 * a container made in Awake, which On and Off show or hide.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RobFontTestDrawing : MonoBehaviour
{
	private void Awake()
	{
		StaticCheatObject.RegisterForCheat("RobFontTest/Redraw", delegate()
		{
			this.Redraw();
		}, KeyCode.None);
		this.cubeContainer = new GameObject();
		this.cubeContainer.transform.position = Vector3.zero;
		this.cubeContainer.transform.localScale = Vector3.one;
		this.cubeContainer.name = "RobFontTestCubeContainer";
		this.cubeContainer.layer = base.gameObject.layer;
	}

	private void Redraw()
	{
		this.numChars = 0;
	}

	public void Off()
	{
		this.cubeContainer.SetActive(false);
	}

	public void On()
	{
		this.cubeContainer.SetActive(true);
	}

	private void Update()
	{
		int num = this.myfont.characterInfo.Length;
		if (num != this.numChars)
		{
			this.numChars = num;
			this.CreateCubes();
			this.DrawCharSet();
		}
	}

	private void CreateCubes()
	{
		// Keeps the template hidden, since each clone is activated in CreateCube. The pool only
		// grows. Every cube is shrunk to zero here, so any cube that DrawCharSet does not reuse
		// stays invisible.
		this.prefabCube.SetActive(false);
		int num = this.numChars - this.cubes.Count;
		for (int i = 0; i < num; i++)
		{
			this.CreateCube();
		}
		foreach (GameObject gameObject in this.cubes)
		{
			gameObject.transform.localScale = Vector3.zero;
		}
	}

	private void CreateCube()
	{
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.prefabCube);
		gameObject.transform.parent = this.cubeContainer.transform;
		gameObject.SetActive(true);
		this.cubes.Add(gameObject);
	}

	private void DrawCharSet()
	{
		CharacterInfo[] characterInfo = this.myfont.characterInfo;
		float num = 1f;
		float num2 = (float)this.fontTextureDisplay.width * 1f;
		float num3 = (float)this.fontTextureDisplay.height * num;
		for (int i = 0; i < characterInfo.Length; i++)
		{
			CharacterInfo characterInfo2 = characterInfo[i];
			Vector2 uvBottomLeft = characterInfo2.uvBottomLeft;
			Vector2 uvTopRight = characterInfo2.uvTopRight;
			Vector3 vector = this.TransformToWorld(uvBottomLeft);
			Vector3 vector2 = this.TransformToWorld(uvTopRight);
			// Gives the glyph's center and extent in the texture's frame, which are then stretched
			// by the widget's pixel width and height.
			Vector3 center = (vector + vector2) / 2f;
			center.z = 0f;
			center.x *= num2;
			center.y *= num3;
			Vector3 size = vector2 - vector;
			size.x *= num2;
			size.y *= num3;
			size.z = 0.1f;
			this.DrawBox(i, center, size);
		}
	}

	private void DrawBox(int zIndex, Vector3 center, Vector3 size)
	{
		GameObject gameObject = this.cubes[zIndex];
		gameObject.transform.localPosition = center;
		gameObject.transform.localScale = size;
	}

	private Vector3 TransformToWorld(Vector2 local)
	{
		Vector2 vector = local;
		vector.x -= 0.5f;
		vector.y -= 0.5f;
		vector.y *= -1f;
		// Shifts the UV so that 0.5 is the center, then flips y. Converting to Vector4 sets w to
		// 0, so the matrix applies rotation and scale but no translation. Example: UV (0.75, 0.25)
		// becomes (0.25, 0.25) before the matrix.
		Vector3 result = this.fontTextureDisplay.transform.localToWorldMatrix * vector;
		return result;
	}

	[SerializeField]
	private UITexture fontTextureDisplay;

	[SerializeField]
	private Font myfont;

	private GameObject cubeContainer;

	[SerializeField]
	private GameObject prefabCube;

	private int numChars;

	private List<GameObject> cubes = new List<GameObject>();
}
