/*
 * Fetches a texture by id from the debug texture provider and hands it to the camera-roll plugin.
 */
using UnityEngine;

public static class CameraRollHelper 
{
	public static void SaveImageToCameraRoll(string zImageId)
	{
		TextureHolder debugTexture = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(zImageId);
		Texture2D texture = debugTexture.Texture2D;

		CameraRollPlugin.SaveImage(texture);
	}
}
