/*
 * Reads, writes, checks and deletes image files in Application.persistentDataPath, building each
 * path as the directory, "/", the image name and the extension for its format (.jpg, .png or
 * .raw). The Save methods encode a Texture2D with ImageEncodingUtil and pass the bytes to the
 * matching Direct method, which writes the file; the Load methods read the whole file back and
 * decode it. The exists checks and DeleteImage build paths the same way, so a file is found only
 * by the methods for the format it was saved in. A thumbnail is the same name with "_THUMBNAIL"
 * appended, in JPEG form.
 */
using System.IO;
using UnityEngine;

// This is for my quick and dirty 'image grabber' debug stuff.

public static class DebugTextureOnDiskProvider
{
	public const string EXTENSION = ".jpg";
	public const string PNG_EXTENSION = ".png";
	public const string RAW_EXTENSION = ".raw";
	public const string SLASH = "/";

	public const string PORTRAIT = "_PORTRAIT_";
	public const string DRAWING = "_DRAWING_";
	public const string DRAWING_BACKGROUND = "_DRAWING_BACKGROUND_";
	public const string DRAWING_CANVAS = "_DRAWING_CANVAS_";
	public const string ANSWER_IMAGE = "_ANSWER_IMAGE_";


	public static Texture2D LoadImage(string imageName)
	{
		string picDirectory = Application.persistentDataPath;

		string filename = picDirectory + "/" + imageName + EXTENSION;

		FileStream stream = File.OpenRead(filename);
		// The buffer is sized from the stream length, so the whole file is read in one call.
		int count = (int)stream.Length;
		byte[] bytes = new byte[count];
		stream.Read(bytes, 0, count);
		stream.Close();


		// Drawing is always that size
		Texture2D tex = ImageEncodingUtil.DecodeTextureFromJpeg(bytes, 480, 640);

		return tex;

	}

	public static Texture2D LoadPNG(string imageName)
	{
		string picDirectory = Application.persistentDataPath;

		string filename = picDirectory + "/" + imageName + PNG_EXTENSION;

		FileStream stream = File.OpenRead(filename);
		int count = (int)stream.Length;
		byte[] bytes = new byte[count];
		stream.Read(bytes, 0, count);
		stream.Close();


		Texture2D tex = ImageEncodingUtil.DecodeTextureFromPNG(bytes);

		return tex;

	}

	public static Texture2D LoadRaw(string imageName)
	{
		string picDirectory = Application.persistentDataPath;

		string filename = picDirectory + "/" + imageName + RAW_EXTENSION;

		FileStream stream = File.OpenRead(filename);
		int count = (int)stream.Length;
		byte[] bytes = new byte[count];
		stream.Read(bytes, 0, count);
		stream.Close();


		Texture2D tex = ImageEncodingUtil.DecodeTextureFromRaw(bytes);

		return tex;

	}

	public static void SaveImageJPEG(Texture2D tex, string imageName)
	{
		// 75 is the JPEG quality handed to the encoder.
		byte[] bytes = ImageEncodingUtil.EncodeTextureToJpeg(tex, 75);

		SaveImageJPEGDirect(bytes, imageName);
	}

	public static void SaveImageJPEGDirect( byte[] zBytes, string imageName)
	{
		string picDirectory = Application.persistentDataPath;

		string filename = picDirectory + "/" + imageName + EXTENSION;

		// FileMode.Create makes a new file or overwrites an existing one with the same name.
		FileStream stream = new FileStream(filename, FileMode.Create);
		stream.Write(zBytes, 0, zBytes.Length);
		stream.Close();
	}

	public static void SaveImagePNG(Texture2D tex, string imageName)
	{
		byte[] bytes = ImageEncodingUtil.EncodeTextureToPNG(tex);

		SaveImagePNGDirect(bytes, imageName);
	}

	public static void SaveImagePNGDirect( byte[] zBytes, string imageName)
	{
		string picDirectory = Application.persistentDataPath;

		string filename = picDirectory + "/" + imageName + PNG_EXTENSION;

		FileStream stream = new FileStream(filename, FileMode.Create);
		stream.Write(zBytes, 0, zBytes.Length);
		stream.Close();
	}

	public static void SaveImageRaw(Texture2D tex, string imageName)
	{
		byte[] bytes = ImageEncodingUtil.EncodeTextureToRaw(tex);

		SaveImageRawDirect(bytes, imageName);
	}

	public static void SaveImageRawDirect( byte[] zBytes, string imageName)
	{
		string picDirectory = Application.persistentDataPath;

		string filename = picDirectory + "/" + imageName + RAW_EXTENSION;

		FileStream stream = new FileStream(filename, FileMode.Create);
		stream.Write(zBytes, 0, zBytes.Length);
		stream.Close();
	}

	public static bool ImageExists(string imageName)
	{
		string path = Application.persistentDataPath + "/" + imageName + EXTENSION;
		return File.Exists(path);
	}

	/// <summary>
	/// Only the JPEG form of the thumbnail is checked.
	/// </summary>
	public static bool ThumbnailExists(string imageName)
	{
		return ImageExists( imageName + "_THUMBNAIL");
	}

	public static bool PNGExists(string imageName)
	{
		string path = Application.persistentDataPath + "/" + imageName + PNG_EXTENSION;
		return File.Exists(path);
	}

	public static bool RawExists(string imageName)
	{
		string path = Application.persistentDataPath + "/" + imageName + RAW_EXTENSION;
		return File.Exists(path);
	}

	/// <summary>
	/// Removes at most one file, checking .jpg, then .png, then .raw and stopping at the first that
	/// exists. For example, if both "a.jpg" and "a.png" exist, only "a.jpg" is deleted. If none
	/// exists, nothing happens.
	/// </summary>
	public static void DeleteImage(string imageName)
	{
		if(ImageExists(imageName))
		{
			string path = Application.persistentDataPath + "/" + imageName + EXTENSION;
			File.Delete(path);
		}
		else if(PNGExists(imageName))
		{
			string path = Application.persistentDataPath + "/" + imageName + PNG_EXTENSION;
			File.Delete(path);
		}
		else if(RawExists(imageName))
		{
			string path = Application.persistentDataPath + "/" + imageName + RAW_EXTENSION;
			File.Delete(path);
		}
	}

	/// <summary>
	/// Goes through DeleteImage, so the same extension order applies to the "_THUMBNAIL" name.
	/// </summary>
	public static void DeleteThumbnailImage(string imageName)
	{
		DeleteImage(imageName + "_THUMBNAIL");
	}
}
