using UnityEngine;

public static class CameraRollHelper 
{
	public static void SaveImageToCameraRoll(string zImageId)
	{
		DebugTexture debugTexture = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(zImageId);
		Texture2D texture = debugTexture.Texture2D;

		CameraRollPlugin.SaveImage(texture);
	}
}
