/// <summary>
/// Fills the shared-inputs type argument of the relayer, even while it is empty.
/// </summary>
[System.Serializable]
public class ProfilePortraitPhotoScreenSharedUserInputs
{
    // Nothing here at present
}
