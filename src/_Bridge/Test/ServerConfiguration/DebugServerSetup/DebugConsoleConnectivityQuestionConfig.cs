/*
 * Serializable settings for one debug question: an id, a round type, a scenario (INTO_THE_WILD by
 * default) and whether the question is used, which starts as true.
 */
using System;
using UnityEngine;

[Serializable]
public class DebugConsoleConnectivityQuestionSetupViewConfig
{
    [SerializeField]
    private int questionId;

    [SerializeField]
    private RoundTypeEnumUtil.eRoundType roundType;
    [SerializeField]
    private Scenario.eScenarioType scenario = global::Scenario.eScenarioType.INTO_THE_WILD;
    [SerializeField] private bool useQuestion = true;


    /// <summary>
    /// The setup view finds this entry by its id, not by its position in the list.
    /// </summary>
    public DebugConsoleConnectivityQuestionSetupViewConfig(int zQuestionNum)
    {
        questionId = zQuestionNum;
    }

    public int QuestionId
    {
        get { return questionId; }
        set { questionId = value; }
    }

    public Scenario.eScenarioType Scenario
    {
        get { return scenario; }
        set { scenario = value; }
    }

    public RoundTypeEnumUtil.eRoundType RoundType
    {
        get { return roundType; }
        set { roundType = value; }
    }

    public bool UseQuestion
    {
        get { return useQuestion; }
        set { useQuestion = value; }
    }
}
