/*
 * Runs its child ISequenceStep components in order: each step is begun, advanced on every Advance
 * call until it reports finished, and then the next step is begun. Steps flagged RunConcurrently
 * that directly follow the current step are started with it and advanced alongside it until they
 * finish. A Sequence is itself a step, so a nested Sequence is begun and advanced by its parent
 * and does not begin on Awake. Advance does nothing until Begin or UnPause sets isRunning.
 * Position is kept in currentStepIndex, nextStep and concurrentSteps.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Sequence : MonoBehaviour, ISequenceStep
{
    [HideInInspector, SerializeField]
    protected List<ISequenceStep> steps;
    [SerializeField]
    private bool runConcurrently;
    [SerializeField]
    private bool beginOnAwake;
    

    [SerializeField]
    private bool resetOnBegin = true;

    /// <summary>
    /// Concurrent steps that are still running; the main step cannot move on until this list is
    /// empty.
    /// </summary>
    private List<ISequenceStep> concurrentSteps = new List<ISequenceStep>();
    private bool isPartOfSequence;
    private int? currentStepIndex;
    /// <summary>
    /// Amount to add to currentStepIndex on the next move: 1, plus one for each concurrent step
    /// started beside the current step, so those steps are skipped.
    /// </summary>
    private int nextStep = 1;
    private bool isRunning;


    public static float SequenceDeltaTime
    {
        get
        {
            return Time.deltaTime;
        }
    }

    public List<ISequenceStep> Steps
    {
        get
        {
            return steps;
        }
    }

    public bool RunConcurrently
    {
        get
        {
            return runConcurrently;
        }
    }

    public bool IsRunning
    {
        get
        {
            return isRunning;
        }
    }

    protected virtual void Awake()
    {
        HarvestSteps();
        // A sequence with a parent Sequence waits for that parent to begin it, even when
        // beginOnAwake is set.
        isPartOfSequence = this.GetComponentOnParent<Sequence>() != null;
        if (beginOnAwake && !isPartOfSequence)
        {
            Begin();
        }
    }

    public void Advance(float zDeltaTime)
    {
        if (isRunning)
        {
            // Steps receive SequenceDeltaTime, which is Time.deltaTime, not the argument passed
            // in.
            CheckForAdvancement(SequenceDeltaTime);
        }
        if (HasFinished)
        {
            isRunning = false;
        }
    }

    public bool HasFinished
    {
        get
        {
            // An empty sequence counts as finished straight away.
            if (steps.Count <= 0)
                return true;

            bool hasCleanedUp = currentStepIndex.HasValue && currentStepIndex.Value >= steps.Count && concurrentSteps.Count <= 0;
            return hasCleanedUp;
        }
    }

    public void Begin()
    {
        // With resetOnBegin off, Begin only resumes from the current position.
        if (resetOnBegin) Reset();
        isRunning = true;
    }

    public void Pause()
    {
        isRunning = false;
    }

    public void UnPause()
    {
        isRunning = true;
    }

    public virtual void Reset()
    {
        currentStepIndex = null;
        isRunning = false;
        nextStep = 1;
    }

    private void CheckForAdvancement(float zDeltaTime)
    {
        // A null index means nothing has started yet, so the first step is begun here.
        if (!currentStepIndex.HasValue)
        {
            MoveToNextStep();
        }
        if (currentStepIndex.Value < steps.Count)
        {
            ISequenceStep currentStep = steps[currentStepIndex.Value];
            currentStep.Advance(zDeltaTime);
            // The main step waits for its concurrent partners to finish before the sequence moves
            // past them.
            if (currentStep.HasFinished && concurrentSteps.Count <= 0)
            {
                MoveToNextStep();
            }
        }
        foreach (ISequenceStep item in concurrentSteps)
        {
            item.Advance(zDeltaTime);
        }
        concurrentSteps.RemoveAll((ISequenceStep p) => p.HasFinished == true);
    }

    private void MoveToNextStep()
    {
        if (!currentStepIndex.HasValue)
        {
            currentStepIndex = 0;
        }
        else
        {
            // Example: steps [A, B(concurrent), C(concurrent), D]; starting A sets nextStep to 3,
            // so once A, B and C are done the index goes from 0 to 3, which is D.
            currentStepIndex += nextStep;
            nextStep = 1;
        }

        if (currentStepIndex.Value < steps.Count)
        {
            ISequenceStep nextStep = steps[currentStepIndex.Value];
            nextStep.Begin();
            // Steps that finish inside Begin, such as instant events, make the sequence move on in
            // the same call, so a run of them all fires at once.
            if (nextStep.HasFinished)
            {
                MoveToNextStep();
            }
            else
            {
                FindAnyConcurrent();
            }
        }
    }

    private void FindAnyConcurrent()
    {
        int startFindingHere = currentStepIndex.Value;
        for (int i = startFindingHere + 1; i < steps.Count; i++)
        {
            ISequenceStep nextStep = steps[i];
            if (nextStep.RunConcurrently)
            {
                nextStep.Begin();
                if (!nextStep.HasFinished)
                {
                    concurrentSteps.Add(nextStep);
                    nextStep.Begin();
                }
                this.nextStep++;
            }
            else
            {
                break;
            }
        }
    }

    protected virtual void HarvestSteps()
    {
        List<ISequenceStep> harvest = new List<ISequenceStep>(this.GetComponentInterfacesInImmediateChildren<ISequenceStep>(includeInactive: true));
        // Child objects that are themselves inactive are left out of the step list.
        harvest.RemoveAll((ISequenceStep p) => !p.gameObject.activeSelf);
        // Drops this object's own component in case the child search returns it.
        harvest.Remove(this);
        steps = harvest;
    }

    #region Inspector Helper Implementations

    public string GenerateInspectorDisplayMessage()
    {
        return "Run sequence " + this.name;
    }

    #endregion

    #region ISequenceStep

    bool ISequenceStep.HasFinished
    {
        get
        {
            return HasFinished;
        }
    }

    GameObject ISequenceStep.gameObject
    {
        get
        {
            return gameObject;
        }
    }

    #endregion
}
