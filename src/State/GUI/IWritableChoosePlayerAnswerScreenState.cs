/// <summary>
/// Choose-answer screen state: its flow state, a leave flag and the time of the last joker-fail
/// effect.
/// </summary>
public interface IWritableChoosePlayerAnswerScreenState : IWritableGuiScreenState
{
    ChoosePlayerAnswerScreenState.eScreenFlowState State { get; set; }
    bool ShouldLeaveScreen { get; set; }
    float TimeOfLastJokerFailEffect { get; set; }
}
