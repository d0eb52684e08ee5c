/*
 * Wraps a texture identifier that can be saved as JSON and turns it into a texture on each read
 * through the DebugTextureProvider singleton. Public members only read the identifier; the
 * explicit IWritableImageState implementation is the only way to change it.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;

[Serializable]
[JsonObject(MemberSerialization.OptIn)]
public class ImageState : SaveableState, IWritableImageState
{
    /// <summary>
    /// With opt-in serialization, this is the only field of this class written to JSON.
    /// </summary>
    [JsonProperty]
    private string textureId;

    public ImageState()
	{
	}

    //--------------------------------------------------------------------------------------------
    public ImageState(string zTextureId)
	{
		textureId = zTextureId;
	}

    //--------------------------------------------------------------------------------------------
    public TextureHolder Texture
    {
        get
        {
            // Looked up anew on every access and not cached here, so a changed identifier takes
            // effect on the next read.
            TextureHolder texture = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(textureId);
            
            return(texture);
        }
    }
    //--------------------------------------------------------------------------------------------
    public string TextureId
	{
		get
		{
			return textureId;
		}
	}
	
	//--------------------------------------------------------------------------------------------	
	public bool HasTexture
	{
		get
		{
			// Null and empty both count as no texture.
			return(string.IsNullOrEmpty(textureId)==false);
		}
	}

	//--------------------------------------------------------------------------------------------
	string IWritableImageState.TextureId
	{
		get
		{
			return textureId;
		}
		set
		{
			textureId=value;
		}
	}
}
