/*
 * Routes take-photo screen requests to TakePhotoScreenController. These start or stop image
 * editing and set the proposed crop rectangle.
 */
using System;
using UnityEngine;
using NetworkLibrary;

public class TakePhotoScreenRequestProcessor : RequestProcessor
{
    public void ProcessRequest(TakePhotoScreenToggleEditImageRequest zR)
    {
        // NONE and any other unrecognised type are ignored, so editing state only changes for
        // START_EDITING or STOP_EDITING.
        switch (zR.Type)
        {
            case TakePhotoScreenToggleEditImageRequest.eType.START_EDITING:
                this.SystemInterface.GuiController.Screens.TakePhotoScreenController.StartEditingImage();
                break;

            case TakePhotoScreenToggleEditImageRequest.eType.STOP_EDITING:
                this.SystemInterface.GuiController.Screens.TakePhotoScreenController.StopEditingImage();
                break;

            case TakePhotoScreenToggleEditImageRequest.eType.NONE:
            default:
                break;
        }
    }

    public void ProcessRequest(TakePhotoScreenChangeProposedCropRectRequest zR)
    {
        // The crop is given as a UV rectangle and is passed on unchecked.
        this.SystemInterface.GuiController.Screens.TakePhotoScreenController.SetProposedCropRect(zR.UVRect);
    }
}
