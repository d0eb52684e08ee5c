using System;

/// <summary>
/// Stats for a single round played.
/// 
/// A round is a combination of a Question and a Round Type, namely:
/// 
/// Which Question was played?
/// 	- NOT Which question would have been played next if the current question
/// 	  hadn't been skipped.
/// 	- Which question was skipped???
/// 
/// What type of round was it? 
/// 	- Individual
/// 	- One Side
/// 	- Other Side
/// 	- Both Sides
/// </summary>
[Serializable]
public class PartyGameRoundStats : IWritablePartyGameRoundStats
{
    private long timeOfRoundStart;
    /// <summary>
    /// -1 and INVALID mean unset. RecordRoundStats fills an unset round in place instead of opening
    /// a new one.
    /// </summary>
    private RoundTypeEnumUtil.eRoundType roundType = RoundTypeEnumUtil.eRoundType.INVALID;
    private int questionId = -1;

    public PartyGameRoundStats(int zQuestionId, RoundTypeEnumUtil.eRoundType zRoundType)
    {
        roundType = zRoundType;
        questionId = zQuestionId;

        // Local time, in 100-nanosecond ticks.
        timeOfRoundStart = DateTime.Now.Ticks;
    }

    public RoundTypeEnumUtil.eRoundType RoundType
    {
        get
        {
            return roundType;
        }
    }

    public long TimeOfRoundStart
    {
        get
        {
            return timeOfRoundStart;
        }
    }

    public int QuestionId
    {
        get
        {
            return questionId;
        }
    }

    /// <summary>
    /// Writable only through the interface, so a round can be completed after creation.
    /// </summary>
    int IWritablePartyGameRoundStats.QuestionId
    {
        get
        {
            return questionId;
        }
        set
        {
            questionId = value;
        }
    }

    RoundTypeEnumUtil.eRoundType IWritablePartyGameRoundStats.RoundType
    {
        get
        {
            return roundType;
        }
        set
        {
            roundType = value;
        }
    }
}
