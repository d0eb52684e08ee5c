/// <summary>
/// Flow stages of the pass-play photo screen, from no photo through confirmation.
/// </summary>
public enum ePassPlayTakePhotoScreenFlowState
{
    NO_PHOTO = 0,
    SHOWING_FEED = 1,
    SHOWING_CONFIRMATION = 2,
}
