/*
 * Plays a list of touch spoofs one at a time against a single timer. The timer starts at -0.01 and
 * rises by Time.deltaTime each Update, so every StartTime is measured from the start of the
 * sequence. Each Update makes at most one phase change on the current spoof: Stationary to Began
 * once its StartTime is reached, Moved until its EndTime, then Ended, then Canceled, after which
 * the step advances. A spoof that cancels itself in StartTouch is skipped on a later frame. Past
 * the last step the sequence stops, or restarts with every spoof reset if looping is on.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public class TouchSpoofSequence
{
    [SerializeField]
    private List<BaseTouchSpoof> sequence = new List<BaseTouchSpoof>();
    private int step = 0;
    private float sequenceTimer = 0f;
    private bool loop = false;

    public void SetTouchSpoofSequence(List<BaseTouchSpoof> zSeq)
    {
        sequence.Clear();
        // Loop is cleared here, so any SetLoop call must come afterwards.
        loop = false;
        sequence.AddRange(zSeq);
        RestartSequence();
    }

    public void SetLoop(bool zLoop)
    {
        loop = zLoop;
    }
    public void Update()
    {
        sequenceTimer += Time.deltaTime;

        ContinueTouch();
        // Checked after ContinueTouch, so a looping sequence restarts in the same frame its last
        // step finishes. An empty list counts as ended at once.
        if (SequenceEnded() && loop)
        {
            RestartSequence();
        }
    }
    public List<BaseTouchSpoof> Entries
    {
        get{ return sequence; } set{ sequence = value; }
    }

    private BaseTouchSpoof CurrentTouch
    {
        get
        {
            // Out-of-range steps return null; StopSequence relies on this by setting step to
            // Count.
            if (step < 0 || step >= sequence.Count)
            {
                return null;
            }
            return sequence[step];
        }
    }
    
    private bool InMiddleOfTouch
    {
        get
        {
            if (CurrentTouch == null)
            {
                return false;
            }
            if (sequenceTimer >= CurrentTouch.StartTime && sequenceTimer <CurrentTouch.EndTime)
            {
                return true;
            }
            return false;
        }
    }

    private void ContinueTouch()
    {
        if(CurrentTouch == null)
        {
            return;
        }
        // Stationary spoofs wait here until the timer reaches their StartTime; before that, none
        // of the branches below apply.
        if(CurrentTouch.Phase == TouchPhase.Stationary && sequenceTimer >= CurrentTouch.StartTime)
        {
            CurrentTouch.StartTouch();
        }
        else if(CurrentTouch.Phase == TouchPhase.Began)
        {
            CurrentTouch.Continue(sequenceTimer);
        }
        else if(CurrentTouch.Phase == TouchPhase.Moved && sequenceTimer <= CurrentTouch.EndTime)
        {
            CurrentTouch.Continue(sequenceTimer);
        }
        else if(sequenceTimer > CurrentTouch.EndTime)
        {
            // An Ended spoof is cancelled one frame later, and only then does the sequence move
            // on.
            if(CurrentTouch.Phase == TouchPhase.Began || CurrentTouch.Phase == TouchPhase.Moved)
            {
                CurrentTouch.End();
            } 
            else if(CurrentTouch.Phase == TouchPhase.Ended)
            {
                CurrentTouch.Cancel();
                StartNextTouch();
            } 
        }
        else if(CurrentTouch.Phase == TouchPhase.Canceled && sequenceTimer <= CurrentTouch.EndTime)
        {
            StartNextTouch();
        }
    }

    private void StartNextTouch()
    {
        step++;
        if(step >= sequence.Count)
        {
            StopSequence();
        }
    }

    private void RestartSequence()
    {
        step = 0;
        sequenceTimer = -.01f;
        foreach(BaseTouchSpoof touch in sequence)
        {
            touch.Reset();
        }
    }

    private void StopSequence()
    {  
        sequenceTimer = -.01f;
        // Setting step to Count makes SequenceEnded true and CurrentTouch null.
        step = sequence.Count;
    }

    public bool SequenceEnded()
    {
        if(step >= sequence.Count)
        {
            return true;
        }
        return false;
    }

    public BaseTouchSpoof CurrentSpoofTouch
    {
        get
        {
            if(sequence.Count <= 0)
            {
                return null;
            }

            if(CurrentTouch == null)
            {
                return null;
            }

            // Only spoofs that are actively touching are exposed, so Stationary and Canceled
            // spoofs yield null.
            if(CurrentTouch.Phase == TouchPhase.Began || CurrentTouch.Phase == TouchPhase.Moved || CurrentTouch.Phase == TouchPhase.Ended)
            {
                return CurrentTouch;
            }
            return null;
        }
    }

}
