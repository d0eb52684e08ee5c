/*
 * Base class for background entries read from JSON: a Resources path, a texture width, a UV
 * rectangle and a sequence type, plus a texture loaded on demand. LoadTexture loads at most once
 * until UnloadTexture clears the reference. On devices flagged as having a low screen size or low
 * memory, it first tries a half-size copy in a parallel folder and falls back to the full-size
 * texture.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;

public abstract class BaseBackgroundData
{
    [JsonProperty]
    private string backgroundTexturePath;
    public string BackgroundTexturePath
    {
        get
        {
            return this.backgroundTexturePath;
        }
    }
    [JsonProperty]
    private int backgroundTextureWidth;
    public int BackgroundTextureWidth
    {
        get
        {
            return this.backgroundTextureWidth;
        }
    }

    /// <summary>
    /// When the JSON leaves them out, the UV rectangle defaults to the whole texture: x 0, y 0,
    /// width 1, height 1.
    /// </summary>
    [JsonProperty]
    private float uvRectWidth = 1f;
    public float UVRectWidth
    {
        get
        {
            return this.uvRectWidth;
        }
    }

    [JsonProperty]
    private float uvRectHeight = 1f;
    public float UVRectHeight
    {
        get
        {
            return this.uvRectHeight;
        }
    }
    [JsonProperty]
    private float uvRectX = 0f;
    public float UVRectX
    {
        get
        {
            return this.uvRectX;
        }
    }
    [JsonProperty]
    private float uvRectY = 0f;
    public float UVRectY
    {
        get
        {
            return this.uvRectY;
        }
    }

    [JsonProperty]
    private eBackgroundSequenceType backgroundType;
    public eBackgroundSequenceType BackgroundType
    {
        get
        {
            return this.backgroundType;
        }
    }

    /// <summary>
    /// Not serialized, and null until a load succeeds; it is exposed as the base Texture type.
    /// </summary>
    private Texture2D texture = null;
    public Texture BackgroundTexture
    {
        get
        {
            return this.texture;
        }
    }

    /// <summary>
    /// Drops only the reference held here, so the next LoadTexture loads the texture again.
    /// </summary>
    public void UnloadTexture()
    {
        texture = null;
    }
    public void LoadTexture()
    {
        if (this.texture != null)
        {
            return;
        }

        if(DeviceInformation.LowScreenSize || DeviceInformation.LowMemoryDevice)
        {
            this.LoadHalfSizeTexture();
        }
        else
        {
            this.LoadFullSizeTexture();
        }
        
    }

    private void LoadFullSizeTexture()
    {
        // Resources.Load returns null when nothing is at the path, and the as cast also gives null
        // for an asset that is not a Texture2D, so texture can stay null.
        this.texture = Resources.Load(this.BackgroundTexturePath) as Texture2D;
    }
    /// <summary>
    /// Inserts _HALF before the last slash to name a sibling folder, so "Backgrounds/Home/bg01"
    /// becomes "Backgrounds/Home_HALF/bg01". The path must contain a slash: with none, LastIndexOf
    /// returns -1 and Substring throws.
    /// </summary>
    private void LoadHalfSizeTexture()
    {
        string path = this.BackgroundTexturePath;

        int lastIndexOf = path.LastIndexOf('/');
        path = path.Substring(0, lastIndexOf) + "_HALF" + path.Substring(lastIndexOf, path.Length - lastIndexOf);

        this.texture = Resources.Load(path) as Texture2D;

        // No half-size asset was found, so the full-size path is loaded instead.
        if (this.texture == null)
        {
            this.LoadFullSizeTexture();
        }
         
    }
} 
