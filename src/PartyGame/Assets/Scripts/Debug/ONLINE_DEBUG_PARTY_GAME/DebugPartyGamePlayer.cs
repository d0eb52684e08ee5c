/*
 * Holds one party-game player's identity, per-round answers and image submissions, each set
 * through its own setter. Slot is the zero-based position given at construction, while ID reports
 * it one-based. The three photo setters rebuild a Texture2D the player owns from raw colour data,
 * reusing the existing texture by resizing it. The drawing and mimic setters also pass the result
 * to the DebugTextureProvider singleton under its GUID.
 */
using UnityEngine;

public class DebugPartyGamePlayer
{
    private string name;
    private string psnName;
    private int slot;
    private string playerNetworkGUID;
    private Texture2D picture;
    private Texture2D drawingPicture;
    private Texture2D mimicPhoto;
    private Texture2D quickDrawPhoto;
    private string textEntryAnswer;
    private int jokersRemaining;
    private string portraitGUID;
    private string drawingGUID;
    private string mimicPhotoGuid;
    private string quickDrawPhotoGuid;
    private string uuid;

    public DebugPartyGamePlayer(int zID)
    {
        slot = zID;
    }

    public string Name { get { return name; } }
    public string PsnName { get { return psnName; } }
    /// <summary>
    /// ID is derived as slot plus one, so slot 0 gives ID 1; it follows any later change made
    /// through Slot.
    /// </summary>
    public int ID { get { return slot + 1; } }
    public int Slot { get { return slot; } set { slot = value; } }
    public string PlayerNetworkGUID { get { return playerNetworkGUID; } }
    public string UUID { get { return uuid; } }
    public Texture2D Picture { get { return picture; } }
    public Texture2D DrawingPicture { get { return drawingPicture; } }
    public Texture2D MimicPhoto { get { return mimicPhoto; } }
    public Texture2D QuickDrawPhoto { get { return quickDrawPhoto; } }
    public string TextEntryAnswer { get { return textEntryAnswer; } }
    public int JokersRemaining { get { return jokersRemaining; } }
    public string PortraitGUID { get { return portraitGUID; } }
    public string DrawingGUID { get { return drawingGUID; } }
    public string MimicPhotoGUID { get { return mimicPhotoGuid; } }
    public string QuickDrawPhotoGuid { get { return quickDrawPhotoGuid; } }

    public void SetName(string zName)
    {
        name = zName;
    }

    public void SetPsnName(string zPsnName)
    {
        psnName = zPsnName;
    }

    public void SetUUID(string zUUID)
    {
        uuid = zUUID;
    }

    /// <summary>
    /// The portrait and its GUID are replaced together, and the texture reference is kept as given
    /// rather than rebuilt from pixels.
    /// </summary>
    public void SetPicture(Texture2D zPic, string zGUID)
    {
        picture = zPic;
        portraitGUID = zGUID;
    }

    public void SetDrawingPicture(Color[] zColors, int zWidth, int zHeight, string zGUID)
    {
        // The first call creates the texture at the given size; later calls resize that same
        // texture instead of allocating another. zColors must hold zWidth times zHeight entries to
        // fill it.
        if (drawingPicture == null)
        {
            drawingPicture = TextureHelper.CreateTexture2DWithDefaultSettings(zWidth, zHeight, TextureFormat.ARGB32, true, false);
        }
        else
        {
            drawingPicture.Resize(zWidth, zHeight);
        }
        drawingPicture.SetPixels(zColors);
        // Apply uploads the new pixels to the GPU; without it the texture would not show them when
        // it is drawn.
        drawingPicture.Apply();
        // The GUID is updated before the texture is stored, so the provider files these pixels
        // under the new GUID.
        drawingGUID = zGUID;
        SingletonMonoBehaviour<DebugTextureProvider>.Instance.StoreBitmapTexture(drawingPicture, drawingGUID, false);
    }

    public void SetMimicPhoto(Color[] zColors, int zWidth, int zHeight, string zGUID)
    {
        if (mimicPhoto == null)
        {
            mimicPhoto = TextureHelper.CreateTexture2DWithDefaultSettings(zWidth, zHeight, TextureFormat.ARGB32, true, false);
        }
        else
        {
            mimicPhoto.Resize(zWidth, zHeight);
        }
        mimicPhoto.SetPixels(zColors);
        mimicPhoto.Apply();
        mimicPhotoGuid = zGUID;
        SingletonMonoBehaviour<DebugTextureProvider>.Instance.StoreBitmapTexture(mimicPhoto, mimicPhotoGuid, false);
    }

    public void SetQuickDrawPhoto(Color[] zColors, int zWidth, int zHeight, string zGUID)
    {
        // This uses the same create-or-resize steps as the drawing setter, but the result is only
        // kept here with its GUID and is not handed to the texture provider.
        if (quickDrawPhoto == null)
        {
            quickDrawPhoto = TextureHelper.CreateTexture2DWithDefaultSettings(zWidth, zHeight, TextureFormat.ARGB32, true, false);
        }
        else
        {
            quickDrawPhoto.Resize(zWidth, zHeight);
        }
        quickDrawPhoto.SetPixels(zColors);
        quickDrawPhoto.Apply();
        quickDrawPhotoGuid = zGUID;
    }


    public void SetTextEntryAnswer(string zAnswer)
    {
        textEntryAnswer = zAnswer;
    }

    public void SetJokersRemaining(int zRemaining)
    {
        jokersRemaining = zRemaining;
    }

    public void SetPlayerNetworkGUID(string zNewGUID)
    {
        playerNetworkGUID = zNewGUID;
    }
}
