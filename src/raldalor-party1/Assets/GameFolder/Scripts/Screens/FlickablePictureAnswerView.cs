/*
 * Answer card showing a picture looked up by texture id. The texture is written to a material
 * found on the picture renderer and to an optional UI texture, and both are cleared on destroy.
 */
using UnityEngine;

public class FlickablePictureAnswerView : FlickableAnswerView
{
	[SerializeField]
	private Renderer pictureRenderer;

	[SerializeField]
	private UITexture pictureUITexture;

	[SerializeField]
	private Material originalPictureMaterial;

	/// <summary>
	/// Found lazily on the first picture set, then reused; protected so the framed subclass can put
	/// it on its clipping renderer.
	/// </summary>
	protected Material pictureMaterial;

	public virtual void SetPictureImageWithId(string zTextureId)
	{
		Texture2D texture2D = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(zTextureId).Texture2D;
		// Falls back to GuaranteedGetTexture when the provider has no Texture2D for the id.
		if (texture2D == null)
		{
			texture2D = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(zTextureId).GuaranteedGetTexture();
		}
		SetPictureImage(texture2D);
	}

	/// <summary>
	/// Either target may be missing; each is written only when present.
	/// </summary>
	private void SetPictureImage(Texture zPhotoTexture)
	{
		EnsureTriedToFindPictureMaterial();
		if (pictureMaterial != null)
		{
			pictureMaterial.mainTexture = zPhotoTexture;
		}
		if (pictureUITexture != null)
		{
			pictureUITexture.mainTexture = zPhotoTexture;
			pictureUITexture.MarkAsChanged();
		}
	}

	public void ClearPictureImage()
	{
		SetPictureImage(null);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		ClearPictureImage();
	}

	private void EnsureTriedToFindPictureMaterial()
	{
		if (pictureMaterial != null)
		{
			return;
		}
		if (pictureRenderer != null)
		{
			Material[] materials = pictureRenderer.materials;
			foreach (Material material in materials)
			{
				// Matches by name prefix because Renderer.materials returns per-renderer instances
				// whose names extend the original's; the first match wins, and if none matches the
				// search runs again on the next set.
				if (material.name.StartsWith(originalPictureMaterial.name))
				{
					pictureMaterial = material;
					break;
				}
			}
		}
	}
}
