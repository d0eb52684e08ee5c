/*
 * Runs the debug server setup screen, keeping its DebugConsoleConnectivitySetupViewConfig in step
 * with the question list and choice popups as the user edits. Round and scenario picks take two
 * calls: an Open call records which question id is being edited, and the matching Chosen call
 * writes the pick to both that question's button and its config entry, then clears the record. The
 * start button converts the config and raises StartButtonClicked with the result; a cheat can
 * instead replace the whole config from a JSON TextAsset.
 */
using System;

using UnityEngine;
using Object = UnityEngine.Object;

public class DebugServerSetupAreaView : MonoBehaviour
{
    [SerializeField]
    private DebugServerSetupQuestionsAreaView questionsAreaView;
    [SerializeField]
    private DebugServerSetupChoicesArea roundChoicesArea;
    [SerializeField]
    private DebugServerSetupChoicesArea scenarioChoicesArea;
    [SerializeField]
    private GuiSimpleButtonView startButton;
    [SerializeField]
    private DebugServerSetupChoicesArea enabledUgcChoicesArea;
    [SerializeField]
    private DebugServerSetupUgcEnabledButton ugcEnabledButton;

    /// <summary>
    /// Replaced by a fresh instance in Awake and wholesale by ResetSetupConfig, so references taken
    /// earlier go stale after either.
    /// </summary>
    public DebugConsoleConnectivitySetupViewConfig setupConfig;
    private DebugConsoleConnectivityConfig configuration;

    /// <summary>
    /// -1 means no round or scenario picker is open for a question.
    /// </summary>
    private int currentQuestionSelected = -1;
    /// <summary>
    /// Kept above every id in the list, so a new question's id is not already in use.
    /// </summary>
    private int nextQuestionId = 0;

    [SerializeField] private TextAsset automationDebugServerSetupFile = null;

    /// <summary>
    /// Raised with the player count by SetNumPlayers and ResetSetupConfig.
    /// </summary>
    protected WrappedEvent<int> turnOffPlayerToggles = new WrappedEvent<int>();
    public IListenableEvent<int> TurnOffPlayerToggles
    {
        get { return turnOffPlayerToggles; }
    }

    protected WrappedEvent<DebugConsoleConnectivityConfig> startButtonClicked = new WrappedEvent<DebugConsoleConnectivityConfig>();
    public IListenableEvent<DebugConsoleConnectivityConfig> StartButtonClicked
    {
        get { return startButtonClicked; }
    }

    /// <summary>
    /// Signals that setupConfig has been loaded into the view, after BeforeFirstRefresh and
    /// ResetSetupConfig.
    /// </summary>
    protected WrappedEvent loadSetup = new WrappedEvent();
    public IListenableEvent LoadSetup { get { return loadSetup; } }

    /// <summary>
    /// Builds the starting layout, adding a first question when the list is empty, then pushes
    /// player, joker and UGC values out and closes all three pickers.
    /// </summary>
    public void BeforeFirstRefresh()
    {
        // Starting layout
        if (setupConfig.Questions.Count < 1)
        {
            AddQuestion();
        }
        // Raises nextQuestionId past the largest loaded id; ids 0, 2 and 5 give 6 after the
        // increment.
        foreach (DebugConsoleConnectivityQuestionSetupViewConfig config in setupConfig.Questions)
        {
            if (config.QuestionId > nextQuestionId)
            {
                nextQuestionId = config.QuestionId;
            }
        }
        nextQuestionId++;

        questionsAreaView.SetupQuestionView(setupConfig.Questions);
        SetNumPlayers(setupConfig.NumPlayers);
        roundChoicesArea.Deactivate();
        scenarioChoicesArea.Deactivate();
        enabledUgcChoicesArea.Deactivate();

        SetJokerNums(setupConfig.NumStartingJokers, setupConfig.NumJokersPerScenario);
        ugcEnabledButton.SetUgcEnabled(setupConfig.UgcEnabledState);

        loadSetup.Trigger();
    }

    public void SetJokerNums(int zNumJokersAtStart, int zNumJokersPerScenario)
    {
        setupConfig.NumStartingJokers = zNumJokersAtStart;
        setupConfig.NumJokersPerScenario = zNumJokersPerScenario;
    }

    public void SetNumPlayers(int zNum)
    {
        setupConfig.NumPlayers = zNum;
        turnOffPlayerToggles.Trigger(zNum);
    }

    /// <summary>
    /// Scenarios
    /// </summary>
    /// <param name="zQuestionId"></param>
    public void OpenScenarios(int zQuestionId)
    {
        currentQuestionSelected = zQuestionId;
        scenarioChoicesArea.Activate();
    }

    public void ScenarioChosen(Scenario.eScenarioType zScenarioType)
    {
        scenarioChoicesArea.Deactivate();
        questionsAreaView.SetQuestionScenario(currentQuestionSelected, zScenarioType);

        // Find gives null for an id not in Questions, so this needs OpenScenarios to have recorded
        // an id that is still present.
        DebugConsoleConnectivityQuestionSetupViewConfig setupViewConfig = setupConfig.Questions.Find(x => x.QuestionId == currentQuestionSelected);
        setupViewConfig.Scenario = zScenarioType;
        currentQuestionSelected = -1;
    }


    /// <summary>
    /// Ugc Enabled Config
    /// </summary>
    public void OpenUgcEnabled()
    {
        enabledUgcChoicesArea.Activate();
    }

    public void UgcEnabledStateChosen(eUgcEnabledState zEnabled)
    {
        ugcEnabledButton.SetUgcEnabled(zEnabled);
        enabledUgcChoicesArea.Deactivate();

        setupConfig.UgcEnabledState = zEnabled;
    }


    /// <summary>
    /// Rounds
    /// </summary>
    /// <param name="zQuestionId"></param>
    public void OpenRounds(int zQuestionId)
    {
        currentQuestionSelected = zQuestionId;
        roundChoicesArea.Activate();
    }
    public void RoundChosen(RoundTypeEnumUtil.eRoundType zRoundType)
    {
        roundChoicesArea.Deactivate();
        questionsAreaView.SetQuestionRound(currentQuestionSelected, zRoundType);

        // Same precondition as ScenarioChosen, with the id recorded by OpenRounds.
        DebugConsoleConnectivityQuestionSetupViewConfig setupViewConfig = setupConfig.Questions.Find(x => x.QuestionId == currentQuestionSelected);
        setupViewConfig.RoundType = zRoundType;
        currentQuestionSelected = -1;
    }
    public void SetQuestionToggle(int zQuestionNum)
    {
        DebugConsoleConnectivityQuestionSetupViewConfig configSetup = setupConfig.Questions.Find(x => x.QuestionId == zQuestionNum);
        // Flips the stored flag; the button's toggle is not touched here.
        configSetup.UseQuestion = configSetup.UseQuestion ? false : true;
    }
    public void AddQuestion()
    {
        // Rebuilds every button from the list, so shown question numbers stay 1..n in list order.
        setupConfig.Questions.Add(new DebugConsoleConnectivityQuestionSetupViewConfig(nextQuestionId));
        questionsAreaView.SetupQuestionView(setupConfig.Questions);
        nextQuestionId++;
    }

    public void RemoveQuestion(int zQuestionId)
    {
        // Removes every entry with this id; nextQuestionId is not lowered, so removed ids are not
        // handed out again.
        setupConfig.Questions.RemoveAll(x => x.QuestionId == zQuestionId);
        questionsAreaView.SetupQuestionView(setupConfig.Questions);
    }

    #region start button

    /// <summary>
    /// Discards any inspector-assigned setupConfig in favour of defaults; loaded data arrives later
    /// through ResetSetupConfig.
    /// </summary>
    protected void Awake()
    {
        startButton.ButtonClickedEvent.RegisterListener(HandleStartButtonClicked);
        setupConfig = new DebugConsoleConnectivitySetupViewConfig();

        StaticCheatObject.RegisterForCheat("Automation/LoadDebugServerSetupFile", LoadSetupFile);
    }

    private void HandleStartButtonClicked()
    {
        bool questionChecked = false;
        foreach (DebugConsoleConnectivityQuestionSetupViewConfig configSetup in setupConfig.Questions)
        {
            if (configSetup.UseQuestion)
            {
                questionChecked = true;
            }
        }

        // Starting needs at least one question marked for use and a positive player count;
        // otherwise the click does nothing.
        if (questionChecked && setupConfig.NumPlayers > 0)
        {
            configuration = DebugServerSetupConfigurationConverter.Convert(setupConfig);
            startButtonClicked.Trigger(configuration);
        }
    }
    #endregion

    #region File Save and Load

    /// <summary>
    /// Unlike BeforeFirstRefresh, restarts the id scan from 0, adds no question to an empty list
    /// (leaving nextQuestionId at 1) and does not update the joker or UGC views.
    /// </summary>
    public void ResetSetupConfig(DebugConsoleConnectivitySetupViewConfig zSetupConfig)
    {
        setupConfig = zSetupConfig;

        nextQuestionId = 0;
        foreach (DebugConsoleConnectivityQuestionSetupViewConfig config in setupConfig.Questions)
        {
            if (config.QuestionId > nextQuestionId)
            {
                nextQuestionId = config.QuestionId;
            }
        }
        nextQuestionId++;

        questionsAreaView.SetupQuestionView(setupConfig.Questions);

        turnOffPlayerToggles.Trigger(setupConfig.NumPlayers);
        loadSetup.Trigger();        
    }

    private void LoadSetupFile()
    {
        DebugConsoleConnectivitySetupViewConfig config = DebugServerSetupJsonSaveAndLoad.LoadSetupFile(automationDebugServerSetupFile);

        ResetSetupConfig(config);
    }

    #endregion
}
