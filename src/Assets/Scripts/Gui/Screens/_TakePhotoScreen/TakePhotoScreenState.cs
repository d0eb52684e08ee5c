using UnityEngine;
using Newtonsoft.Json;

/// <summary>
/// The three area modes, the edit drawer flag and the crop are all saved. Each changes only through
/// IWritableTakePhotoScreenState.
/// </summary>
[JsonObject( MemberSerialization.OptIn )]
public class TakePhotoScreenState : TransitioningGuiScreenState, IWritableTakePhotoScreenState
{
    [JsonProperty]
    private eTakePhotoScreenMainAreaMode mainAreaMode;

    [JsonProperty]
    private eTakePhotoScreenCaptureAreaMode captureAreaMode;

    [JsonProperty]
    private eGuiNavigationAreaMode navigationAreaMode;

    [JsonProperty]
    private bool isImageEditActive;

    [JsonProperty]
    private Rect proposedCropUVRect;


    /// <summary>
    /// zConfiguration must not be null. The edit drawer starts closed.
    /// </summary>
    public TakePhotoScreenState( TakePhotoScreenInitialConfiguration zConfiguration ) : base( eGuiScreenType.TAKE_PHOTO )
	{
        mainAreaMode = zConfiguration.MainAreaMode;
        captureAreaMode = zConfiguration.CaptureAreaMode;
        navigationAreaMode = zConfiguration.NavigationAreaMode;
        isImageEditActive = false;
        // UV space runs from 0 to 1, so x 0, y 0, width 1 and height 1 cover the whole image.
        // There is no crop until the editor proposes one.
        proposedCropUVRect = new Rect( 0, 0, 1, 1 );
	}


    /// <summary>
    /// Marked obsolete so that only serialization uses it. Fields stay at their defaults until JSON
    /// fills them, so an unsaved crop is an all-zero Rect, not the full image.
    /// </summary>
    [System.Obsolete( "Serialization only" )]
    public TakePhotoScreenState() : base( eGuiScreenType.TAKE_PHOTO )
    {
    }


    /// <summary>
    /// The current mode of the screen that controls what takes place in the main area.
    /// </summary>
    public eTakePhotoScreenMainAreaMode MainAreaMode
    {
        get { return mainAreaMode; }
    }


    /// <summary>
    /// The current mode of the screen that controls what takes place in the capture/drawing area.
    /// </summary>
    public eTakePhotoScreenCaptureAreaMode CaptureAreaMode
    {
        get { return captureAreaMode; }
    }


    /// <summary>
    /// The current mode of the screen that controls what takes place in the navigation bar
    /// </summary>
    public eGuiNavigationAreaMode NavigationAreaMode
    {
        get { return navigationAreaMode; }
    }


    /// <summary>
    /// Whether or not we are expanding and showing the image edit drawer.
    /// </summary>
    public bool IsImageEditActive
    {
        get { return isImageEditActive; }
    }


    /// <summary>
    /// The crop proposed by the image editor for the image we have taken.
    /// </summary>
    public Rect ProposedCropUVRect
    {
        get
        {
            return proposedCropUVRect;
        }
    }


    // === Private Implementations ===
    eTakePhotoScreenMainAreaMode IWritableTakePhotoScreenState.MainAreaMode
    {
        set
        {
            mainAreaMode = value;
        }

        get
        {
            return mainAreaMode;
        }
    }


    eTakePhotoScreenCaptureAreaMode IWritableTakePhotoScreenState.CaptureAreaMode
    {
        set
        {
            captureAreaMode = value;
        }

        get
        {
            return captureAreaMode;
        }
    }


    eGuiNavigationAreaMode IWritableTakePhotoScreenState.NavigationAreaMode
    {
        set
        {
            navigationAreaMode = value;
        }

        get
        {
            return navigationAreaMode;
        }
    }


    bool IWritableTakePhotoScreenState.IsImageEditActive
    {
        set
        {
            isImageEditActive = value;
        }

        get
        {
            return isImageEditActive;
        }
    }


    /// <summary>
    /// Rect is a struct, so the stored crop is a copy, and changing a returned Rect leaves this
    /// state unchanged.
    /// </summary>
    Rect IWritableTakePhotoScreenState.ProposedCropUVRect
    {
        set
        {
            proposedCropUVRect = value;
        }

        get
        {
            return proposedCropUVRect;
        }
    }
}
