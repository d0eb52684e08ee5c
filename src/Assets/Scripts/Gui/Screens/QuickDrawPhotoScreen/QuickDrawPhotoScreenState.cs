using UnityEngine;
using Newtonsoft.Json;

[JsonObject( MemberSerialization.OptIn )]
public class QuickDrawPhotoScreenState : TransitioningGuiScreenState, IWritableQuickDrawPhotoScreenState
{
    [JsonProperty]
    private string polaroidTextureId;

    [JsonProperty]
    private string description;


    /// <summary>
    /// zConfig must not be null, because Description is read from it without a check. The polaroid
    /// id starts null.
    /// </summary>
    public QuickDrawPhotoScreenState( QuickDrawPhotoScreenInitialConfiguration zConfig )
        : base( eGuiScreenType.QUICK_DRAW_PHOTO )
    {
        this.description = zConfig.Description;
    }

    /// <summary>
    /// Leaves both the description and the polaroid id null until they are written through the
    /// writable interface or filled from JSON.
    /// </summary>
    public QuickDrawPhotoScreenState() : base( eGuiScreenType.QUICK_DRAW_PHOTO ) { }

    /// <summary>
    /// The descriptio of what you drew.  Should be the persons name and what
    /// they drew.  Implmentation will have details.
    /// </summary>
    public string Description
    {
        get
        {
            return description;
        }
    }

    /// <summary>
    /// Id of the texture that holds the currently launched polaroid texture.
    /// </summary>
    string IWritableQuickDrawPhotoScreenState.PolaroidTextureId
    {
        set
        {
            polaroidTextureId = value;
        }

        get
        {
            return polaroidTextureId;
        }
    }

    /// <summary>
    /// Lets the description be replaced after creation, while the public Description stays
    /// read-only.
    /// </summary>
    string IWritableQuickDrawPhotoScreenState.Description
    {
        set
        {
            description = value;
        }

        get
        {
            return description;
        }
    }


    public string PolaroidTextureId
    {
        get
        {
            return polaroidTextureId;
        }
    }
}
