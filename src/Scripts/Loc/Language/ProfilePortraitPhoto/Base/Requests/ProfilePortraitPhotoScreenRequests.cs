// ReSharper disable once CheckNamespace
public class ProfilePortraitPhotoScreenChangeModeRequest : ProfilePortraitPhotoScreenRequest
{
    #region Construct/Destruct
    /// <summary>
    /// The mode comes from ProfilePortraitPhotoScreenState.eMode and is stored unchanged for the
    /// screen processor.
    /// </summary>
    public ProfilePortraitPhotoScreenChangeModeRequest(ProfilePortraitPhotoScreenState.eMode zMode) : base()
    {
        Mode = zMode;
    }
    #endregion

    public ProfilePortraitPhotoScreenState.eMode Mode { get; private set; }

    public override void PerformProcessorHandshake(ProfilePortraitPhotoScreenRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}

public abstract class ProfilePortraitPhotoScreenRequest : GUIRequest
{
    protected ProfilePortraitPhotoScreenRequest() : base() {}

    /// <summary>
    /// Sealed first step: the GUI processor sees any portrait photo request as a
    /// ProfilePortraitPhotoScreenRequest, and the abstract overload below is where concrete classes
    /// bind their own type.
    /// </summary>
    public sealed override void PerformProcessorHandshake(GUIRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
    public abstract void PerformProcessorHandshake(ProfilePortraitPhotoScreenRequestProcessor zProcessor);
}
