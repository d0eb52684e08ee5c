/*
 * Shows a finished drawing by looking its texture up by id in DebugTextureProvider, assigning it
 * only when it differs from the current one, and activating the object; Hide clears the texture
 * and deactivates the object.
 */
using UnityEngine;

public class CompletedDrawingView : MonoBehaviour
{
	[SerializeField] private UITexture uitexture;

	public void ShowTexture(string zTextureId)
	{
		if (this.uitexture.mainTexture != SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(zTextureId).Texture2D)
		{
			this.uitexture.mainTexture = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(zTextureId).Texture2D;
		}

		this.gameObject.EnsureActive();
	}

	public void Hide()
	{
		this.uitexture.mainTexture = null;
		this.gameObject.EnsureActive(false);
	}
}
