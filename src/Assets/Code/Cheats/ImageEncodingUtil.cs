/*
 * Converts textures to and from JPEG, PNG and a raw byte layout. The raw layout is an 8-byte
 * header holding width then height as Int32, then four bytes per pixel in RGBA order. Decoders
 * build a new texture through TextureHelper and fill it.
 */
using System;
using UnityEngine;

public static class ImageEncodingUtil
{
	private const int RAW_HEADER_SIZE = 8;

	public static byte[] EncodeTextureToJpeg(Texture2D zTexture, int zQuality)
	{
		return zTexture.EncodeToJPG(zQuality);
	}

	public static Texture2D DecodeTextureFromJpeg(byte[] zData, int zWidth, int zHeight)
	{
		Texture2D texture = TextureHelper.CreateTexture2DWithDefaultSettings(zWidth, zHeight, TextureFormat.RGB24, false);
		texture.LoadImage(zData);
		return texture;
	}

	public static byte[] EncodeTextureToPNG(Texture2D zTexture)
	{
		return zTexture.EncodeToPNG();
	}

	public static Texture2D DecodeTextureFromPNG(byte[] zData)
	{
		// LoadImage resizes the texture to the image it decodes, so the starting 2x2 size does not
		// last.
		Texture2D texture = TextureHelper.CreateTexture2DWithDefaultSettings(2, 2, TextureFormat.ARGB32, false);
		texture.LoadImage(zData);
		return texture;
	}

	public static byte[] EncodeTextureToRaw(Texture2D zTexture)
	{
		Color32[] pixels = zTexture.GetPixels32();
		// Example: a 2x3 texture gives 8 + 6 * 4 = 32 bytes.
		byte[] data = new byte[RAW_HEADER_SIZE + pixels.Length * 4];
		BitConverter.TryWriteBytes(new Span<byte>(data, 0, 4), zTexture.width);
		BitConverter.TryWriteBytes(new Span<byte>(data, 4, 4), zTexture.height);
		for (int i = 0; i < pixels.Length; i++)
		{
			int o = RAW_HEADER_SIZE + i * 4;
			data[o] = pixels[i].r;
			data[o + 1] = pixels[i].g;
			data[o + 2] = pixels[i].b;
			data[o + 3] = pixels[i].a;
		}
		return data;
	}

	public static Texture2D DecodeTextureFromRaw(byte[] zData)
	{
		int width = BitConverter.ToInt32(zData, 0);
		int height = BitConverter.ToInt32(zData, 4);
		// Pixel count comes from the header, so data shorter than 8 + width * height * 4 bytes
		// throws when indexed.
		Color32[] pixels = new Color32[width * height];
		for (int i = 0; i < pixels.Length; i++)
		{
			int o = RAW_HEADER_SIZE + i * 4;
			pixels[i] = new Color32(zData[o], zData[o + 1], zData[o + 2], zData[o + 3]);
		}
		Texture2D texture = TextureHelper.CreateTexture2DWithDefaultSettings(width, height, TextureFormat.RGBA32, false);
		texture.SetPixels32(pixels);
		texture.Apply();
		return texture;
	}
}
