/// <summary>
/// One round's statistics: the question id and the round type.
/// </summary>
public interface IWritablePartyGameRoundStats
{
    int QuestionId { get; set; }
    RoundTypeEnumUtil.eRoundType RoundType { get; set; }
}
