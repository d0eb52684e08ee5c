/*
 * Forwards each continue-screen request to PartyContinueScreenController. This covers the start
 * button's held state and timer reset, its fill proportion, and the continue button's last-arrived
 * time.
 */
using NetworkLibrary;
using UnityEngine;

public class PartyContinueScreenRequestProcessor : RequestProcessor
{
    /// <summary>
    /// Passes whether the start button is currently held so the controller can advance or reverse
    /// the transition.
    /// </summary>
    public void ProcessRequest(StartGameButtonUpdateTransitionRequest zR)
    {
        this.SystemInterface.GuiController.Screens.PartyContinueScreenController.StartButtonTransitionUpdate(zR.IsButtonHeld);
    }

    public void ProcessRequest(StartGameButtonResetTransitionTimeRequest zR)
    {
        this.SystemInterface.GuiController.Screens.PartyContinueScreenController.StartButtonTransitionResetTime();
    }

    public void ProcessRequest(StartGameButtonUpdateProportionRequest zR)
    {
        // The proportion comes straight from the request; no range is checked here.
        this.SystemInterface.GuiController.Screens.PartyContinueScreenController.UpdateFillProportion(zR.Proportion);
    }

    public void ProcessRequest(ContinueButtonUpdateLastArrivedTimeRequest zR)
    {
        this.SystemInterface.GuiController.Screens.PartyContinueScreenController.UpdateContinueButtonLastArrived();
    }
}
