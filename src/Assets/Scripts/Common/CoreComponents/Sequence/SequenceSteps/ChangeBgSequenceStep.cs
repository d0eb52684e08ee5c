/// <summary>
/// Instant step that takes the target screen type from the current GUI screen, read as a
/// TransitioningGuiScreenState, and switches the background outside party game to match it.
/// </summary>
public class ChangeBgSequenceStep : InstantEventSequenceStep
{
    protected override void Trigger()
    {
        var tran = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as TransitioningGuiScreenState;

        eGuiScreenType screen = tran.ConstructionInfo.screenType;

        SingletonMonoBehaviour<GuiBackgroundView>.Instance.ChangeBgOutsidePartyGame(screen);
    }

    public override string GenerateInspectorDisplayMessage()
    {
        return "ChangeBg";
    }
}
