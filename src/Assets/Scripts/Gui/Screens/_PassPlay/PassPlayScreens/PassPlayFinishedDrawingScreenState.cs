using Newtonsoft.Json;


/// <summary>
/// Tells the user that they have drawn their challenge and have either selected 
/// to draw again or give their paper to whoever will be guessing.
/// </summary>
public class PassPlayFinishedDrawingScreenState : TransitioningGuiScreenState
{
    /// <summary>
    /// Holds no fields of its own; the screen type is its only state.
    /// </summary>
    public PassPlayFinishedDrawingScreenState() : base( eGuiScreenType.PASS_PLAY_FINISHED_DRAWING ) { }
}
