/*
 * Take-photo screen state: a mode for each area, an image-edit flag and a proposed crop held as a
 * UnityEngine Rect.
 */
using UnityEngine;

public interface IWritableTakePhotoScreenState : IWritableGuiScreenState
{
    eTakePhotoScreenMainAreaMode MainAreaMode { get; set; }
    eTakePhotoScreenCaptureAreaMode CaptureAreaMode { get; set; }
    eGuiNavigationAreaMode NavigationAreaMode { get; set; }
    bool IsImageEditActive { get; set; }

    Rect ProposedCropUVRect { get; set; }
}
