/// <summary>
/// Top-level writable app state, holding the GUI state and the pass-and-play state.
/// </summary>
public interface IWritableAppState
{
    GuiState GuiState
    {
        get;
        set;
    }

    PassPlayState PassPlayState
    {
        get;
        set;
    }
}
