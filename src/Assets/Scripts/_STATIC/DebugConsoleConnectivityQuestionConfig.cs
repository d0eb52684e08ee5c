/*
 * Serializable description of one debug question: a scenario, a round type, two timings, four skip
 * flags and a title. Each value is held in a private inspector field and exposed by a get/set
 * property that does no checking.
 */
using System;
using UnityEngine;

[Serializable]
public class DebugConsoleConnectivityQuestionConfig
{
    /// <summary>
    /// Defaults to INTO_THE_WILD, not the enum's first member. global:: makes the initializer reach
    /// the Scenario type rather than the Scenario property declared in this class.
    /// </summary>
    [SerializeField]
    private Scenario.eScenarioType scenario = global::Scenario.eScenarioType.INTO_THE_WILD;

    [SerializeField]
    private RoundTypeEnumUtil.eRoundType roundType;

    /// <summary>
    /// Defaults are 30 here and 5 for waitingTime; neither value is range-checked by its setter.
    /// </summary>
    [SerializeField]
    private float questionTime = 30f;

    [SerializeField]
    private float waitingTime = 5f;

    [SerializeField]
    private bool skipPhotoForDrawing;

    [SerializeField]
    private bool skipActivity;

    [SerializeField]
    private bool skipVoting;

    [SerializeField]
    private bool skipContinue;

    [SerializeField]
    private string title;

    public Scenario.eScenarioType Scenario {
        get {
            return scenario;
        }
        set {
            scenario = value;
        }
    }

    public RoundTypeEnumUtil.eRoundType RoundType {
        get {
            return roundType;
        }
        set {
            roundType = value;
        }
    }

    public float QuestionTime {
        get {
            return questionTime;
        }
        set {
            questionTime = value;
        }
    }

    public float WaitingTime {
        get {
            return waitingTime;
        }
        set {
            waitingTime = value;
        }
    }

    public bool SkipPhotoForDrawing {
        get {
            return skipPhotoForDrawing;
        }
        set {
            skipPhotoForDrawing = value;
        }
    }

    public bool SkipActivity {
        get {
            return skipActivity;
        }
        set {
            skipActivity = value;
        }
    }

    public bool SkipVoting {
        get {
            return skipVoting;
        }
        set {
            skipVoting = value;
        }
    }

    public bool SkipContinue {
        get {
            return skipContinue;
        }
        set {
            skipContinue = value;
        }
    }

    /// <summary>
    /// QuestionTitle reads and writes the field named title.
    /// </summary>
    public string QuestionTitle {
        get {
            return title;
        }
        set {
            title = value;
        }
    }
}
