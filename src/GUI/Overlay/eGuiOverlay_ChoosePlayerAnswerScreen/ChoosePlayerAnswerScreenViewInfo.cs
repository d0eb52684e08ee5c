/// <summary>
/// Snapshot of what decides the choose-answer screen's content: question id, round type, scenario,
/// answer image count, screen flow state and joker use. Set copies these from StateManager plus the
/// given flow state. IsDifferent reads the same sources and returns true at the first field that no
/// longer matches. numAnswers counts only AnswerImages: after Set with 4 images, a fifth image
/// makes IsDifferent true, while text entries never change it.
/// </summary>
public class ChoosePlayerAnswerScreenViewInfo
{
    public ChoosePlayerAnswerScreenState.eScreenFlowState screenState;
    public bool jokerUsed;
    public Scenario.eScenarioType scenario = Scenario.eScenarioType.NONE;
    public RoundTypeEnumUtil.eRoundType roundType = RoundTypeEnumUtil.eRoundType.PICTURE_ANSWER_IMAGE;
    public int questionIndex = -1;
    public int numAnswers = -1;

    public void Set(ChoosePlayerAnswerScreenState.eScreenFlowState zScreenState)
    {
        var state = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState;
        this.scenario = state.CurrentScenario;
        this.roundType = state.CurrentRoundType;
        this.questionIndex = state.CurrentQuestionId;
        this.screenState = zScreenState;
        this.jokerUsed = state.JokerUsed;
        this.numAnswers = SingletonMonoBehaviour<StateManager>.Instance.QuestionResourcesState.AnswerImages.Count;
    }

    public bool IsDifferent(ChoosePlayerAnswerScreenState.eScreenFlowState zScreenState)
    {
        var state = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState;
        if (state.CurrentQuestionId != this.questionIndex)
        {
            return true;
        }
        if (state.CurrentRoundType != this.roundType)
        {
            return true;
        }
        if (state.CurrentScenario != this.scenario)
        {
            return true;
        }
        if (SingletonMonoBehaviour<StateManager>.Instance.QuestionResourcesState.AnswerImages.Count != this.numAnswers)
        {
            return true;
        }
        if (zScreenState != this.screenState)
        {
            return true;
        }
        if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.JokerUsed != this.jokerUsed)
        {
            return true;
        }

        return false;
    }
}
