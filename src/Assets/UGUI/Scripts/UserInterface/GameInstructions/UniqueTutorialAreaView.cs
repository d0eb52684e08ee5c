/*
 * Tutorial area that plays one sequence per instruction step while open. When the base refresh
 * leaves it open, a step past the last sequence triggers closeEvent. A new step begins its
 * sequence at zero. An unchanged step whose sequence is running advances by the frame's delta
 * time.
 */
using System.Collections.Generic;
using UnityEngine;

public class UniqueTutorialAreaView : TutorialAreaView
{

    [SerializeField] private eTutorialTemplateType visualType;
    public override eTutorialTemplateType VisualType
    {
        get { return visualType; }
    }

    [SerializeField] private List<Sequence> instructionSequences;

    /// <summary>
    /// -1 means no step has started, so step 0 counts as new after BeforeFirstRefresh or
    /// ManageOpenMode resets it.
    /// </summary>
    private int currentInstructionStep = -1;

    public override void BeforeFirstRefresh()
    {
        currentInstructionStep = -1;
        ResetSequences();
        base.BeforeFirstRefresh();
    }

    public override void RefreshView(int zInstructionStep, eTutorialVisualMode zMode, eTutorialType zType)
    {
        base.RefreshView(zInstructionStep, zMode, zType);

        if (currentVisualMode == eTutorialVisualMode.OPEN)
        {
            // With 3 sequences, step 3 or higher triggers closeEvent instead of playing anything.
            if (zInstructionStep > instructionSequences.Count - 1)
            {
                closeEvent.Trigger();
            }

            else if (currentInstructionStep != zInstructionStep)
            {
                currentInstructionStep = zInstructionStep;
                instructionSequences[currentInstructionStep].Begin();
                instructionSequences[currentInstructionStep].Advance(0);

                gameObject.EnsureActive(true);
            }
            else if (instructionSequences[currentInstructionStep].IsRunning)
            {
                instructionSequences[currentInstructionStep].Advance(Time.deltaTime);
            }

        }
    }

    private void ResetSequences()
    {
        foreach (Sequence sequence in instructionSequences)
        {
            sequence.Reset();
        }

    }

    protected override void ManageOpenMode()
    {
        currentInstructionStep = -1;
        ResetSequences();

        base.ManageOpenMode();
    }
}
