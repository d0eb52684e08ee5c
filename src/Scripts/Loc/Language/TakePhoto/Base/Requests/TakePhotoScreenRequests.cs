/*
 * Take-photo screen requests reach the GUI processor as TakePhotoScreenRequest through a sealed
 * handshake, then the screen processor through each concrete class's own overload; one carries a
 * proposed crop rectangle, the other an edit toggle type.
 */
using UnityEngine;

public class TakePhotoScreenChangeProposedCropRectRequest : TakePhotoScreenRequest
{
    public TakePhotoScreenChangeProposedCropRectRequest(Rect zUVRect) : base()
    {
        // Rect is a value type, so the request keeps its own copy; its values are not checked.
        UVRect = zUVRect;
    }

    public Rect UVRect { get; private set; }

    public sealed override void PerformProcessorHandshake(TakePhotoScreenRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}

public abstract class TakePhotoScreenRequest : GUIRequest
{
    protected TakePhotoScreenRequest() : base() { }

    public sealed override void PerformProcessorHandshake(GUIRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
    public abstract void PerformProcessorHandshake(TakePhotoScreenRequestProcessor zProcessor);
}

public class TakePhotoScreenToggleEditImageRequest : TakePhotoScreenRequest
{
    #region Enums
    public enum eType
    {
        /// <summary>
        /// NONE is the first member and so the default eType value.
        /// </summary>
        NONE,
        START_EDITING,
        STOP_EDITING,
    }
    #endregion

    public TakePhotoScreenToggleEditImageRequest(eType zType) : base()
    {
        Type = zType;
    }

    public eType Type { get; private set; }

    public sealed override void PerformProcessorHandshake(TakePhotoScreenRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
