/*
 * Picture answer card that wraps its picture in a frame chosen by round type. Canvas-opinion and
 * picture-answer-image rounds show a clipping frame, using the canvas material or a per-answer
 * newspaper material, and all other rounds show a polaroid frame. Frame visibility is switched as
 * two object groups, and the chosen material goes onto the clipping renderer and, as a texture,
 * onto any clipping UI textures.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FlickableFramedPictureAnswerView : FlickablePictureAnswerView
{
	[Serializable]
	private class FrameObjects
	{
		[SerializeField]
		public List<GameObject> polaroidFrameOwners;

		[SerializeField]
		public List<GameObject> clippingFrameOwners;

		[SerializeField]
		public List<UITexture> clippingUITextures;

		[SerializeField]
		public Renderer clippingRenderer;

		[SerializeField]
		public List<Material> newspaperClippingMaterials;

		[SerializeField]
		public Material canvasClippingMaterial;
	}

	[SerializeField]
	private FrameObjects frames;

	public override void SetPictureImageWithId(string zTextureId)
	{
		base.SetPictureImageWithId(zTextureId);
		// Puts the picture material found by the base class into slot 0 of the clipping renderer,
		// so the clipped frame shows the same image.
		GarvelinRendererExtensions.SetSharedMaterial(frames.clippingRenderer, 0, pictureMaterial);
	}

	public void SetPictureFrame(int zAnswerIndex)
	{
		switch (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentRoundType)
		{
		case RoundTypeEnumUtil.eRoundType.CANVAS_OPINION:
			ShowClippingFrame();
			SetClippingFrameVisual(frames.canvasClippingMaterial);
			break;
		case RoundTypeEnumUtil.eRoundType.PICTURE_ANSWER_IMAGE:
			ShowClippingFrame();
			// zAnswerIndex must lie within newspaperClippingMaterials; index 2 needs at least
			// three entries.
			SetClippingFrameVisual(frames.newspaperClippingMaterials[zAnswerIndex]);
			break;
		default:
			ShowPolaroidFrame();
			break;
		}
	}

	private void ShowPolaroidFrame()
	{
		GarvelinGameObjectExtensions.EnsureActive(frames.polaroidFrameOwners, true);
		GarvelinGameObjectExtensions.EnsureActive(frames.clippingFrameOwners, false);
	}

	private void ShowClippingFrame()
	{
		GarvelinGameObjectExtensions.EnsureActive(frames.polaroidFrameOwners, false);
		GarvelinGameObjectExtensions.EnsureActive(frames.clippingFrameOwners, true);
	}

	/// <summary>
	/// Slot 1 of the clipping renderer holds the frame visual and slot 0 the picture; UI textures
	/// receive only the material's main texture.
	/// </summary>
	private void SetClippingFrameVisual(Material zMaterial)
	{
		if (frames.clippingRenderer != null)
		{
			GarvelinRendererExtensions.SetSharedMaterial(frames.clippingRenderer, 1, zMaterial);
		}
		if (frames.clippingUITextures != null)
		{
			for (int i = 0; i < frames.clippingUITextures.Count; i++)
			{
				UITexture uITexture = frames.clippingUITextures[i];
				// Null entries in the list are skipped.
				if (uITexture != null)
				{
					uITexture.mainTexture = zMaterial.mainTexture;
				}
			}
		}
	}
}
