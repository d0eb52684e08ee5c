/*
 * Holds the flick-confirm view whose events the quick-draw relayer subscribes to.
 */
using UnityEngine;

[System.Serializable]
public class QuickDrawPhotoScreenSharedUserInputs
{
    [SerializeField] public GuiFlickQuickDrawTakePhotoPolaroidScreenView flickConfirmView;
}
