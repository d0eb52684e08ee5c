/*
 * Shows one button per question entry inside an NGUI table with a scroll view. Every list change
 * goes through SetupQuestionView, which destroys all current buttons and clones new ones from a
 * hidden template. Round and scenario updates find a button by its question id. After the table
 * repositions, the scroll view is moved to its far end.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class DebugServerSetupQuestionsAreaView : MonoBehaviour
{
    [SerializeField]
    private DebugServerSetupQuestionButtonContainer questionButtonContainerPrefab;
    [SerializeField]
    private UITable questionContainer;
    [SerializeField]
    private UIScrollBar questionScrollBar;
    [SerializeField]
    private UIScrollView questionScrollView;

    /// <summary>
    /// Buttons currently shown, in list order; created by Initialise.
    /// </summary>
    private List<DebugServerSetupQuestionButtonContainer> questions;

    public DebugServerSetupQuestionsAreaView()
    {
        
    }

    public void SetQuestionRound(int zQuestionId , RoundTypeEnumUtil.eRoundType zRoundType)
    {
        // Expects the id to belong to a button built by the last SetupQuestionView call.
        DebugServerSetupQuestionButtonContainer question = questions.Find(x => x.questionId == zQuestionId);
        question.SetRoundType(zRoundType);
    }

    public void SetQuestionScenario(int zQuestionId, Scenario.eScenarioType zScenarioType)
    {
        DebugServerSetupQuestionButtonContainer question = questions.Find(x => x.questionId == zQuestionId);
        question.SetScenarioType(zScenarioType);
    }

    public void SetupQuestionView(List<DebugConsoleConnectivityQuestionSetupViewConfig> zQuestions)
    {
        // Covers a call that arrives before Awake has created the list.
        if (questions == null)
        {
            Initialise();
        }

        ClearView();
        CreateButtons(zQuestions);

        // Asks the table to lay out the new buttons; its reposition event then runs
        // HandleTableRepositioning.
        questionContainer.repositionNow = true;
    }

    private void HandleTableRepositioning()
    {
        questionScrollView.InvalidateBounds();
        Vector2 bottomRight = NGUIMath.GetPivotOffset(UIWidget.Pivot.BottomRight);
        // Bounds are recalculated first because the content changed; the bottom-right pivot offset
        // gives the target drag amount, and the second call also updates the scroll bars.
        questionScrollView.SetDragAmount(bottomRight.x, (1 - bottomRight.y), false);
        questionScrollView.SetDragAmount(bottomRight.x, (1 - bottomRight.y), true);
    }

    private void CreateButtons(List<DebugConsoleConnectivityQuestionSetupViewConfig> zQuestions)
    {
        // Display numbers run 1..n by position, apart from QuestionId, which can have gaps: ids 0,
        // 2 and 3 show as 1, 2 and 3.
        int questionNum = 1;
        // The template stays inactive so only the clones appear.
        questionButtonContainerPrefab.gameObject.SetActive(false);
        foreach (DebugConsoleConnectivityQuestionSetupViewConfig question in zQuestions)
        {
            DebugServerSetupQuestionButtonContainer clone = questionButtonContainerPrefab.gameObject.InstantiateClone<DebugServerSetupQuestionButtonContainer>(questionContainer.gameObject);
            clone.gameObject.SetActive(true);
            clone.SetQuestionId(question.QuestionId);
            clone.SetQuestionNumber(questionNum);
            clone.SetRoundType(question.RoundType);
            clone.SetScenarioType(question.Scenario);
            clone.SetToggle(question.UseQuestion);
            questions.Add(clone);

            questionNum++;
        }        
    }

    private void ClearView()
    {
        foreach (DebugServerSetupQuestionButtonContainer button in questions)
        {
            Destroy(button.gameObject);            
        }
        questions.Clear();
    }

    private void Initialise()
    {
        questions = new List<DebugServerSetupQuestionButtonContainer>();

        questionContainer.onReposition += HandleTableRepositioning;        
    }

    protected void Awake()
    {
        Initialise();
    }
}
