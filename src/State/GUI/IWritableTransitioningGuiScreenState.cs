/// <summary>
/// Drives a screen's intro and outro. The start calls receive construction info for the screen
/// before or after this one.
/// </summary>
public interface IWritableTransitioningGuiScreenState
{
    void EndIntro();
    void EndOutro();
    void StartIntro(TransitioningGuiScreenState.ScreenConstructionInfo zPreviousScreen);
    void StartOutro(TransitioningGuiScreenState.ScreenConstructionInfo zNextScreen);
}
