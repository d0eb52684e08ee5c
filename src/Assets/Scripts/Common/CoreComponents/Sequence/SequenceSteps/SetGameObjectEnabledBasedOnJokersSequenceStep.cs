/// <summary>
/// Enables or disables the listed objects according to whether party game jokers are enabled.
/// </summary>
public class SetGameObjectEnabledBasedOnJokersSequenceStep : SetGameObjectEnabledSequenceStep
{
    protected override bool ObjectsEnabled
    {
        get
        {
            return StateManager.Instance.AppState.PartyGameState.JokersEnabled;
        }
    }
}
