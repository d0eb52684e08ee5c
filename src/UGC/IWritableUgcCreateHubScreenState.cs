/// <summary>
/// Create hub screen state, holding the challenge id chosen for individual view.
/// </summary>
public interface IWritableUgcCreateHubScreenState : IWritableGuiScreenState
{
    string ChosenIndividualViewChallengeId { get; set; }
}
