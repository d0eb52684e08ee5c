/*
 * Passes the chosen UGC creation id from the request to the UGC picker screen controller.
 */
using NetworkLibrary;

public class PartyUgcPickerScreenRequestProcessor : RequestProcessor
{
    public void ProcessRequest(PartyUgcPickerScreenSetChosenCreationRequest zR)
    {
        this.SystemInterface.GuiController.Screens.PartyUgcPickerScreenController.SetChosenCreation(zR.UgcCreationId);
    }
}
