/*
 * Runs a countdown as a fill sequence that starts once allowed and fires TimerFinished when the
 * sequence ends. Each RefreshView first handles freezing, which applies while the pass-play pause
 * state is PAUSED or the finish button is held. Freezing parks the timer state in FREEZE and
 * pauses the sequence, and unfreezing restores the prior state. Alongside this, freezeTimer fades
 * freezeVisual's alpha from fromFreeze toward toFreeze over freezeVisualDuration, and back again.
 */
using UnityEngine;

public class PassPlayPassTimedBaseView : MonoBehaviour
{
  [SerializeField]
  protected SequenceTabMo timerFillSequence;
  [SerializeField]
  private UIWidgetTabMo freezeVisual;
  [SerializeField]
  private float freezeVisualDuration;
  [SerializeField]
  private AnimationCurve freezeVisualCurve;
  [SerializeField]
  private float fromFreeze;

  [SerializeField]
  private float toFreeze;
  private float freezeTimer;

  protected WrappedEvent timeFinished = new WrappedEvent();
  private eTimerState timerState;
  private eTimerState beforeTimerState;

  public IListenableEvent TimerFinished
  {
    get
    {
      return timeFinished;
    }
  }

  public virtual void BeforeFirstRefresh()
  {
    timerFillSequence.Value.Reset();
    timerState = eTimerState.BEFORE_FILL;
    freezeVisual.Value.alpha = fromFreeze;
  }

  public void RefreshView(bool zRun, bool zFinishButtonPressed)
  {
    if(ShouldFreeze(zFinishButtonPressed) && timerState != eTimerState.FREEZE)
    {
      beforeTimerState = timerState;
      timerState = eTimerState.FREEZE;
    }

    if(timerState == eTimerState.FREEZE)
    {
      ManageFreezeState(zFinishButtonPressed);
    }

    if(AreFreezeVisualsRunning(zFinishButtonPressed))
    {
      FreezeVisuals(ShouldFreeze(zFinishButtonPressed));
    }

    // zRun only starts the fill. Once FILLING, the sequence keeps advancing even if zRun later
    // turns false.
    if( zRun
        && timerState == eTimerState.BEFORE_FILL) 
    {
      timerState = eTimerState.FILLING;
      timerFillSequence.Value.Begin();
    }

    if(timerState == eTimerState.FILLING)
    {
      ManageFillingState();
    }

    // Reached in the same refresh in which the sequence finishes, so TimerFinished fires without a
    // frame's delay. It fires once, since no later step matches FINISHED until BeforeFirstRefresh.
    if(timerState == eTimerState.SEND_EVENT)
    {
      timeFinished.Trigger();
      timerState = eTimerState.FINISHED;
    }
  }

  private void ManageFreezeState(bool zFinishButtonPressed)
  {
    if(timerFillSequence.Value.IsRunning)
    {
      timerFillSequence.Value.Pause();
      // The fade restarts from zero only when a running fill is first paused.
      freezeTimer = 0.0f;
    }
    
    if(!ShouldFreeze(zFinishButtonPressed))
    {
      timerState = beforeTimerState;
      timerFillSequence.Value.UnPause();
    }
  }

  private void ManageFillingState()
  {
    timerFillSequence.Value.Advance(Time.deltaTime);
    
    if(timerFillSequence.Value.HasFinished)
    {
      timerState = eTimerState.SEND_EVENT;
    }
  }

  private bool ShouldFreeze(bool zFinishButtonPressed)
  {
    if(StateManager.Instance.AppState.PassPlayState.PauseState ==
      PassPlayState.ePauseState.PAUSED)
    {
      return true;
    }

    if(zFinishButtonPressed)
    {
      return true;
    }

    return false;
  }

  private void FreezeVisuals(bool zIn)
  {
    if(zIn)
    {
      freezeTimer += Time.deltaTime;
    }
    else 
    {
      freezeTimer -= Time.deltaTime;
    }

    float proportion = freezeTimer/freezeVisualDuration;
    proportion = Mathf.Clamp01(proportion);
    
    freezeVisual.Value.alpha = Mathf.Lerp(fromFreeze, 
                                          toFreeze, 
                                          freezeVisualCurve.Evaluate(proportion));
  }

  private bool AreFreezeVisualsRunning(bool zFinishButtonPressed)
  {
    // Fading stops once the visual is fully faded in while still frozen, or once freezeTimer drops
    // below zero after unfreezing. For example, with a duration of 0.5, unfreezing at 0.6 runs the
    // fade back for about 0.6 seconds.
    if( freezeTimer > freezeVisualDuration
        && ShouldFreeze(zFinishButtonPressed))
    {
      return false;
    }

    if(freezeTimer < 0.0f)
    {
      return false;
    }

    return true;
  }

  protected enum eTimerState
  {
    BEFORE_FILL,
    FILLING,
    SEND_EVENT,
    FINISHED,
    FREEZE
  }
  
}
