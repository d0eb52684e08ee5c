/*
 * Holds the serialized state of the mimic photo screen, which is one texture id. The public
 * property only reads it; writing goes through the explicit IWritableMimicPhotoScreenState
 * implementation.
 */
using Newtonsoft.Json;

[JsonObject( MemberSerialization.OptIn )]
public class MimicPhotoScreenState : TransitioningGuiScreenState, IWritableMimicPhotoScreenState
{
    [JsonProperty]
    private string polaroidTextureId;
    

    public MimicPhotoScreenState() : base( eGuiScreenType.MIMIC_PHOTO )
    {
        
    }

    /// <summary>
    /// This is an explicit implementation, so the setter can be reached only by code that holds the
    /// object as IWritableMimicPhotoScreenState.
    /// </summary>
    string IWritableMimicPhotoScreenState.PolaroidTextureId
    {
        get
        {
            return polaroidTextureId;
        }

        set
        {
            polaroidTextureId = value;
        }
    }

    /// <summary>
    /// Id of the texture that holds the currently launched polaroid texture.
    /// </summary>
    public string PolaroidTextureId
    {
        get
        {
            return polaroidTextureId;
        }
    }
}
