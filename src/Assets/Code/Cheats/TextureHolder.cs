/*
 * Wraps one image under an id, keeping one form strongly and the other through a WeakReference
 * that the garbage collector may clear. BitmapTextureHolder keeps the Texture2D and re-encodes
 * JPEG bytes whenever its weak copy is gone. The JPEG, PNG and raw holders keep encoded bytes and
 * hold the decoded texture weakly, decoding again through GuaranteedGetTexture when it is needed.
 * WeakTexture never decodes and can return null, while Texture and Texture2D decode on demand.
 */
using System;
using UnityEngine;

public class BitmapTextureHolder : TextureHolder
{
    Texture2D texture;
    WeakReference jpegDataWeakRef;

    public BitmapTextureHolder(byte[] jpegData, string zId)
    {
        SetJPEGData(jpegData);
        TextureId = zId;
    }

    public BitmapTextureHolder(Texture2D tex, string zId)
    {
        SetTexture(tex);
        tex.name = zId;
        TextureId = zId;
    }

    public override Texture2D Texture2D
    {
        get { return texture; }
    }

    public override byte[] JPEGData
    {
        get
        {
            if (jpegDataWeakRef == null || jpegDataWeakRef.IsAlive == false)
            {
                // Encodes at quality 75 whenever no live copy exists, so a collected copy is
                // rebuilt on the next read.
                jpegDataWeakRef = new WeakReference(ImageEncodingUtil.EncodeTextureToJpeg(texture, 75));
            }

            return jpegDataWeakRef.Target as byte[];
        }
    }

    public override Texture WeakTexture
    {
        get { return texture; }
    }

    /// <summary>
    /// Bitmap holders keep no PNG bytes, and SaveToDisk below throws as well.
    /// </summary>
    public override byte[] PNGData
    {
        get { throw new System.NotSupportedException(); }
    }

    protected override void SetTexture(Texture2D zTex)
    {
        texture = zTex;
    }

    protected override void SetJPEGData(byte[] zData)
    {
        // A bitmap holder built from JPEG bytes decodes them once and then keeps only the texture.
        texture = ImageEncodingUtil.DecodeTextureFromJpeg(zData, 4, 4);
    }

    public override Texture2D GuaranteedGetTexture()
    {
        return Texture2D;
    }

    public override void SaveToDisk()
    {
        throw new System.NotSupportedException();
    }
}

public class JPEGTextureHolder : TextureHolder {
    byte[] jpegData;
    WeakReference textureWeakRef;
    int? jpegQualityForConversions;

    public JPEGTextureHolder(byte[] zJpegData, string zId) {
        SetJPEGData( zJpegData );
        TextureId = zId;
    }

    public JPEGTextureHolder(Texture2D tex, string zId) {
        SetTexture( tex );
        tex.name = zId;
        TextureId = zId;
    }

    /// <summary>
    /// The quality has to be set before SetTexture, which reads it when encoding; thumbnails pass
    /// 90 instead of the default 75.
    /// </summary>
    public JPEGTextureHolder(Texture2D tex, string zId, int zQuality) {
        jpegQualityForConversions = zQuality;
        SetTexture( tex );
        tex.name = zId;
        TextureId = zId;
    }

    /// <summary>
    /// A live, undestroyed texture is returned as is; Unity's == null also counts a destroyed
    /// texture as missing, so a destroyed or collected one is decoded again from the bytes.
    /// </summary>
    public override Texture2D Texture2D {
        get {
            Texture2D tex = textureWeakRef == null ? null : textureWeakRef.Target as Texture2D;
			if( textureWeakRef == null || textureWeakRef.IsAlive == false || textureWeakRef.Target == null || tex == null ) {
				return GuaranteedGetTexture();
			}

			return tex;
        }
    }

    /// <summary>
    /// Never decodes: returns null once the texture has been collected or destroyed.
    /// </summary>
    public override Texture WeakTexture {
		get {
			if( textureWeakRef != null && textureWeakRef.Target != null && textureWeakRef.IsAlive ) {
				return textureWeakRef.Target as Texture2D;
			}

			return null;
		}
    }

    public override byte[] JPEGData {
        get { return jpegData; }
    }

    /// <summary>
    /// The JPEG bytes encoded here are the lasting copy; the texture itself is held only weakly.
    /// </summary>
    protected override void SetTexture(Texture2D zTex) {
        if (textureWeakRef == null) {
            textureWeakRef = new WeakReference(zTex);
        }
        else {
            textureWeakRef.Target = zTex;
        }

        if (jpegQualityForConversions != null) {
            jpegData = ImageEncodingUtil.EncodeTextureToJpeg(zTex, jpegQualityForConversions.Value);
        }
        else {
            jpegData = ImageEncodingUtil.EncodeTextureToJpeg(zTex, 75);
        }
    }

    protected override void SetJPEGData(byte[] zData) {
        jpegData = zData;
    }

    /// <summary>
    /// Decodes a new texture on every call and makes it the weakly held one, so the previous
    /// texture is no longer referenced by this holder.
    /// </summary>
    public override Texture2D GuaranteedGetTexture() {
         Texture2D tex = ImageEncodingUtil.DecodeTextureFromJpeg(jpegData, 4, 4 );

        tex.name = TextureId;

        textureWeakRef = new WeakReference(tex);

        return tex;
    }

    public override void SaveToDisk() {
        DebugTextureOnDiskProvider.SaveImageJPEGDirect( jpegData, TextureId );
    }

}

/// <summary>
/// Same scheme as JPEGTextureHolder, but with PNG bytes and no quality setting.
/// </summary>
public class PNGTextureHolder : TextureHolder {
	byte[] pngData;
	WeakReference textureWeakRef;

	public PNGTextureHolder(byte[] zPngData, string zId) {
		SetPNGData( zPngData );
		TextureId = zId;
	}

	public PNGTextureHolder(Texture2D tex, string zId) {
		SetTexture( tex );
		tex.name = zId;
		TextureId = zId;
	}

	public override Texture2D Texture2D {
		get {
			Texture2D tex = textureWeakRef == null ? null : textureWeakRef.Target as Texture2D;
			if( textureWeakRef == null || textureWeakRef.IsAlive == false || textureWeakRef.Target == null || tex == null ) {
				return GuaranteedGetTexture();
			}

			return tex;
		}
	}

	public override Texture WeakTexture {
		get {
			if( textureWeakRef != null && textureWeakRef.Target != null && textureWeakRef.IsAlive ) {
				return textureWeakRef.Target as Texture2D;
			}

			return null;
		}
	}

	public override byte[] PNGData {
		get { return pngData; }
	}

	protected override void SetTexture(Texture2D zTex) {
		if (textureWeakRef == null) {
			textureWeakRef = new WeakReference(zTex);
		}
		else {
			textureWeakRef.Target = zTex;
		}

		pngData = ImageEncodingUtil.EncodeTextureToPNG(zTex);
	}

	protected override void SetPNGData(byte[] zData) {
		pngData = zData;
	}

	public override Texture2D GuaranteedGetTexture() {
		Texture2D tex = ImageEncodingUtil.DecodeTextureFromPNG( pngData );

		tex.name = TextureId;

		textureWeakRef = new WeakReference(tex);

		return tex;
	}

	public override void SaveToDisk() {
		DebugTextureOnDiskProvider.SaveImagePNGDirect( pngData, TextureId );
	}

}

/// <summary>
/// Same scheme again with raw pixel bytes; the byte[] constructor stores them as given without
/// decoding.
/// </summary>
public class RawTextureHolder : TextureHolder {
	byte[] rawData;
	WeakReference textureWeakRef;

	public RawTextureHolder(byte[] zPngData, string zId) {
		TextureId = zId;
		SetRawData( zPngData );
	}

	public RawTextureHolder(Texture2D tex, string zId) {
		tex.name = zId;
		TextureId = zId;
		SetTexture( tex );
	}

	public override Texture2D Texture2D {
		get {
			Texture2D tex = textureWeakRef == null ? null : textureWeakRef.Target as Texture2D;
			if( textureWeakRef == null || textureWeakRef.IsAlive == false || textureWeakRef.Target == null || tex == null ) {
				return GuaranteedGetTexture();
			}

			return tex;
		}
	}

	public override Texture WeakTexture {
		get {
			if( textureWeakRef != null && textureWeakRef.Target != null && textureWeakRef.IsAlive ) {
				return textureWeakRef.Target as Texture2D;
			}

			return null;
		}
	}

	public override byte[] RawData {
		get { return rawData; }
	}

	protected override void SetTexture(Texture2D zTex) {
		if (textureWeakRef == null) {
			textureWeakRef = new WeakReference(zTex);
		}
		else {
			textureWeakRef.Target = zTex;
		}

		rawData = ImageEncodingUtil.EncodeTextureToRaw(zTex);
	}

	protected override void SetRawData(byte[] zData) {
		rawData = zData;
	}

	public override Texture2D GuaranteedGetTexture() {
		Texture2D tex = ImageEncodingUtil.DecodeTextureFromRaw( rawData );

		tex.name = TextureId;

		textureWeakRef = new WeakReference(tex);

		return tex;
	}

	public override void SaveToDisk() {
		DebugTextureOnDiskProvider.SaveImageRawDirect( rawData, TextureId );
	}

}

/// <summary>
/// Every holder has an id and exposes its image as a texture plus whichever encoded bytes it keeps;
/// the byte getters default to null and the setters do nothing, so only the matching subclass fills
/// them.
/// </summary>
public abstract class TextureHolder
{
    public string TextureId { get; protected set; }

    public abstract Texture WeakTexture { get; }

    /// <summary>
    /// Goes through Texture2D, so on weakly holding subclasses it may decode a new texture.
    /// </summary>
    public Texture Texture
    {
        get { return Texture2D; }
    }

    public abstract Texture2D Texture2D { get; }

    public virtual byte[] JPEGData
    {
        get { return null; }
    }

    public virtual byte[] PNGData
    {
        get { return null; }
    }

    public virtual byte[] RawData
    {
        get { return null; }
    }

    protected abstract void SetTexture(Texture2D zTex);

    protected virtual void SetJPEGData(byte[] zData)
    {
    }

    protected virtual void SetPNGData(byte[] zData)
    {
    }

    protected virtual void SetRawData(byte[] zData)
    {
    }

    public abstract Texture2D GuaranteedGetTexture();

    public abstract void SaveToDisk();

}
