/// <summary>
/// Forwards the request that plays the joker-fail effect to the choose-answer screen controller.
/// </summary>
public class ChooseAnswerScreenRequestProcessor : RequestProcessor
{
    public ChooseAnswerScreenRequestProcessor()
    {
    }
    public void ProcessRequest(ChooseAnswerScreenTriggerJokerFailEffectRequest zR)
    {
        SystemInterface.GuiController.Screens.ChoosePlayerAnswerScreenController.TriggerJokerFailEffect();
    }
}
