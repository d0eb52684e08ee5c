/*
 * Builds a square image of a user creation so it can be shared. PrepareToCaptureCreation checks
 * the creation's concrete type and passes drawing texture ids or question text to a scene view.
 * That view is found once, cached, and kept inactive except between a prepare and a capture. A
 * caller prepares, can poll IsReadyForCapture, and then calls CaptureImage, which renders at the
 * fixed size and deactivates the view again. CreateDummyImageToShare makes a placeholder JPEG of
 * the same size without using the view.
 */
using UnityEngine;

/// <summary>
/// Provides a means to combine generate an image to share through social media.
/// </summary>
public class UgcShareImageGenerator : SingletonMonoBehaviour<UgcShareImageGenerator>
{
    #region Public constants

    /// <summary>
    /// Width and height are equal, so every capture and every dummy image is 630 by 630 pixels.
    /// </summary>
    public const int IMAGE_WIDTH = 630;

    public const int IMAGE_HEIGHT = 630;

    #endregion Public constants

    /// <summary>
    /// Cached scene view; it stays null until EnsureViewFound first finds it.
    /// </summary>
    private SocialShareUgcImageView view = null;

    #region ISingletonMonoBehaviour overrides

    /// <summary>
    /// Finding the view at Awake also deactivates it at startup, so it stays hidden until a
    /// creation is prepared.
    /// </summary>
    protected virtual void Awake()
    {
        EnsureViewFound();
    }

    #endregion ISingletonMonoBehaviour overrides

    #region public methods

    /// <summary>
    /// Three concrete creation types are supported; any other type is logged and the view is left
    /// untouched. zCreation must not be null, because null fails every is test and the error branch
    /// calls GetType on it.
    /// </summary>
    public void PrepareToCaptureCreation( IShareableUgcCreation zCreation )
    {
        if(zCreation is UgcCompleteCreationState)
        {
            PrepareToCaptureImageToShareForUgcCreation((UgcCompleteCreationState)zCreation);
        }
        else if (zCreation is UgcShelvedCreationState)
        {
            PrepareToCaptureImageToShareForUgcCreation((UgcShelvedCreationState)zCreation);
        }
        else if(zCreation is PassPlayCreationState)
        {
            PrepareToCaptureImageToShareForPassPlayCreation((PassPlayCreationState)zCreation);
        }
        else
        {
            Debug.LogError("Unsupported type of shareable creation " + zCreation.GetType());
        }
    }

    /// <summary>
    /// The as casts depend on ChallengeType matching the concrete subclass; a mismatch gives null,
    /// and the property read on it fails.
    /// </summary>
    private void PrepareToCaptureImageToShareForUgcCreation(UgcCompleteCreationState zCompleteUgcCreation)
    {
        switch (zCompleteUgcCreation.ChallengeType)
        {
            case eUgcChallengeType.DRAWING:
                UgcCompleteDrawingCreationState completeDrawingCreationState = zCompleteUgcCreation as UgcCompleteDrawingCreationState;
                // A completed drawing supplies only DrawingId, which becomes the base texture with
                // no foreground.
                PrepareToCaptureDrawingCreationImage(completeDrawingCreationState.DrawingId);
                break;
            case eUgcChallengeType.WRITING:
                UgcCompleteWritingCreationState completeWritingCreationState = zCompleteUgcCreation as UgcCompleteWritingCreationState;
                string questionText = completeWritingCreationState.QuestionText;
                PrepareToCaptureWritingCreationImage(questionText);
                break;
            default:
                // Any challenge type other than drawing or writing is passed to LogUnhandledError,
                // and nothing is prepared.
                zCompleteUgcCreation.ChallengeType.LogUnhandledError();
                break;
        }
    }

    /// <summary>
    /// Same dispatch as for completed creations, but a shelved drawing supplies background and
    /// foreground texture ids separately.
    /// </summary>
    private void PrepareToCaptureImageToShareForUgcCreation(UgcShelvedCreationState zSheveldUgcCreation)
    {
        switch (zSheveldUgcCreation.ChallengeType)
        {
            case eUgcChallengeType.DRAWING:
                UgcShelvedDrawingCreationState shelvedDrawingCreationState = zSheveldUgcCreation as UgcShelvedDrawingCreationState;
                // Both BackgroundImageState and ForegroundImageState must be set, because each is
                // dereferenced for its TextureId.
                string baseId = shelvedDrawingCreationState.BackgroundImageState.TextureId;
                string foregroundId = shelvedDrawingCreationState.ForegroundImageState.TextureId;
                PrepareToCaptureDrawingCreationImage(baseId, foregroundId);
                break;
            case eUgcChallengeType.WRITING:
                UgcShelvedWritingCreationState shelvedWritingCreationState = zSheveldUgcCreation as UgcShelvedWritingCreationState;
                string questionText = shelvedWritingCreationState.QuestionText;
                PrepareToCaptureWritingCreationImage(questionText);
                break;
            default:
                zSheveldUgcCreation.ChallengeType.LogUnhandledError();
                break;
        }
    }

    /// <summary>
    /// A pass-and-play creation takes the same single-texture path as a completed drawing, using
    /// its DrawingId.
    /// </summary>
    private void PrepareToCaptureImageToShareForPassPlayCreation(PassPlayCreationState zCreationState)
    {
        string drawingId = zCreationState.DrawingId;

        PrepareToCaptureDrawingCreationImage(drawingId);
    }

    private void PrepareToCaptureWritingCreationImage(string zQuestionText)
    {
        EnsureViewFound();
        // The view's GameObject is activated before it is given content; CaptureImage later
        // deactivates it again.
        view.gameObject.EnsureActive(true);
        view.PrepareToCaptureWritingCreationImage(zQuestionText);
    }

    /// <summary>
    /// zForegroundTextureId defaults to null, so single-texture callers pass only the base id.
    /// </summary>
    private void PrepareToCaptureDrawingCreationImage(string zBaseTextureId, string zForegroundTextureId = null)
    {
        EnsureViewFound();
        view.gameObject.EnsureActive(true);
        view.PrepareToCaptureDrawingCreationImage(zBaseTextureId, zForegroundTextureId);
    }

    /// <summary>
    /// Finds the view if needed and reports the view's own readiness; it prepares nothing itself.
    /// </summary>
    public bool IsReadyForCapture
    {
        get
        {
            EnsureViewFound();
            return view.IsReadyForCapture;
        }
    }

    public byte[] CaptureImage()
    {
        EnsureViewFound();

        // The image is captured first; only afterwards are the displays hidden and the view
        // deactivated, which returns it to the inactive state that EnsureViewFound leaves it in.
        var result = view.CaptureImage(IMAGE_WIDTH, IMAGE_HEIGHT);
        view.HideAllDisplays();
        view.gameObject.EnsureActive(false);
        return result;
    }

    /// <summary>
    /// Static, and independent of the view. It creates a 630 by 630 ARGB32 texture, fills it
    /// through FillWithCircle with white and grey, and returns it as JPEG bytes using Unity's
    /// EncodeToJPG.
    /// </summary>
    public static byte[] CreateDummyImageToShare()
    {
        Texture2D tex = TextureHelper.CreateTexture2DWithDefaultSettings(IMAGE_WIDTH, IMAGE_HEIGHT, TextureFormat.ARGB32, true, false);

        tex.FillWithCircle(Color.white, Color.grey);

        return tex.EncodeToJPG();
    }

    #endregion public methods

    #region private methods

    /// <summary>
    /// Lazy lookup. Unity's == treats a destroyed view as null, so a destroyed view is searched for
    /// again. FindObjectOfType skips inactive objects, so the first lookup needs the view active in
    /// a loaded scene.
    /// </summary>
    private void EnsureViewFound()
    {
        if(view == null)
        {
            view = FindObjectOfType<SocialShareUgcImageView>();

            // Deactivated straight after it is first found, so it stays hidden until a prepare
            // call activates it.
            view.gameObject.EnsureActive( false );
        }
    }

    #endregion private methods
}
