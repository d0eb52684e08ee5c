/// <summary>
/// Session statistics: a session id, and a get-only current round that NewRound replaces with a
/// question id and round type.
/// </summary>
public interface IWritablePartyGameSessionStats
{
    IWritablePartyGameRoundStats CurrentRound
    {
        get;
    }

    string SessionId { get; set; }
    void NewRound(int zQuestionId, RoundTypeEnumUtil.eRoundType zRoundType);
}
