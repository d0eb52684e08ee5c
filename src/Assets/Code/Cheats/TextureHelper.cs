/*
 * Creates textures without mipmaps and a chosen wrap mode, or copies size, format, mipmap presence
 * and wrap mode from an existing texture.
 */
using UnityEngine;

public static class TextureHelper
{
	public static Texture2D CreateTexture2DWithDefaultSettings(int zWidth, int zHeight, TextureFormat zFormat, bool minimalSettings, bool nonReadableMemoryCopy = false)
	{
		Texture2D texture = new Texture2D(zWidth, zHeight, zFormat, false);
		// minimalSettings true picks Repeat wrapping, false picks Clamp.
		texture.wrapMode = minimalSettings ? TextureWrapMode.Repeat : TextureWrapMode.Clamp;
		return texture;
	}

	public static Texture2D CreateTexture2DWithSameSettings(this Texture2D zSource)
	{
		return CreateTexture2DWithSameSettings(zSource.width, zSource.height, zSource);
	}

	public static Texture2D CreateTexture2DWithSameSettings(int zWidth, int zHeight, Texture2D zSource)
	{
		// Mipmaps are requested only when the source has more than one level.
		Texture2D texture = new Texture2D(zWidth, zHeight, zSource.format, zSource.mipmapCount > 1);
		texture.wrapMode = zSource.wrapMode;
		return texture;
	}
}
