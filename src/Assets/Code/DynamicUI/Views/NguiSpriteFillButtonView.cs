/*
 * Drives a hold-to-fill button. Each RefreshView advances a small state machine that fills up to
 * three sprites while the button is held and drains them after release. Held time accumulates in
 * fillTimer, is mapped through fillCurve to a sprite fill amount, and is reported as a clamped
 * proportion through FillUpdateProportionEvent. A full fill fires FillCompleteEvent once, and an
 * early release fires FillNotPressedEvent. BeforeFirstRefresh must run first, to reset the timer
 * and sprites.
 */
using UnityEngine;

public class NguiSpriteFillButtonView : MonoBehaviour
{
  protected WrappedEvent fillCompleteEvent = new WrappedEvent();
  protected WrappedEvent<float> fillUpdateProportionEvent = new WrappedEvent<float>();
  protected WrappedEvent fillNotPressedEvent = new WrappedEvent();

  [SerializeField]
  private AnimationCurve fillCurve;

  [SerializeField]
  private UIBasicSprite fillSprite;
  [SerializeField]
  private UIBasicSprite fillSprite2;
  [SerializeField]
  private UIBasicSprite fillSprite3;

  [SerializeField]
  private float fillDuration;

  [SerializeField]
  private GuiSimpleButtonView button;

  private eTransitionState transitionState;
  private float fillTimer;

  public IListenableEvent FillCompleteEvent 
  {
    get
    {
      return fillCompleteEvent;
    }
  }

  public IListenableEvent<float> FillUpdateProportionEvent 
  {
    get 
    {
      return fillUpdateProportionEvent;
    }
  }

  public IListenableEvent FillNotPressedEvent
  {
    get
    {
      return fillNotPressedEvent;
    }
  }

  public float Proportion 
  {
    get 
    {
      return Mathf.Clamp01(fillTimer/fillDuration);
    }
  }

  public GuiSimpleButtonView Button
  {
    get 
    {
      return button;
    }
  }

  /// <summary>
  /// Gives the time still needed from a given proportion. With fillDuration 2 and zProp 0.25 it
  /// returns 2 - 0.5 = 1.5.
  /// </summary>
  public float DurationLeftAtProportion(float zProp)
  {
    float progressAsTime = fillDuration * zProp;
    float timeLeft = fillDuration - progressAsTime;
    return timeLeft;
  }

  public void BeforeFirstRefresh()
  {
    Reset();
  }

  public virtual void RefreshView()
  {
    // Meant to run once per frame: Fill and UnFill each step by Time.deltaTime, so extra calls in
    // one frame speed up the fill. A full fill takes three refreshes to report. The filling step
    // crosses fillDuration, the next refresh switches to IN, and the one after fires
    // FillCompleteEvent and parks in NONE. No case handles NONE, so it stays there until
    // BeforeFirstRefresh resets it.
    switch(transitionState)
    {
      case eTransitionState.IN:
        fillCompleteEvent.Trigger();
        transitionState = eTransitionState.NONE;
        break;

      case eTransitionState.OUT:
        if(button.IsBeingHeldDown)
        {
          transitionState = eTransitionState.TRANSITIONING_IN;
        }
        break;

      case eTransitionState.TRANSITIONING_IN:
        // Release is checked before completion. Letting go on the frame the timer reaches
        // fillDuration therefore drains the fill instead of completing it.
        if(!button.IsBeingHeldDown)
        {
          transitionState = eTransitionState.TRANSITIONING_OUT;
          fillNotPressedEvent.Trigger();
        }
        else if(CanStopTransitioning())
        {
          transitionState = eTransitionState.IN;
        }
        else
        {
          Fill();
          fillUpdateProportionEvent.Trigger(Proportion);
        }
        break;

      case eTransitionState.TRANSITIONING_OUT:
        if(!button.IsBeingHeldDown)
        {
          if(CanStopTransitioning())
          {
            transitionState = eTransitionState.OUT;
          }
          else
          {
            UnFill();
            fillUpdateProportionEvent.Trigger(Proportion);
          }
        }
        else
        {
          transitionState = eTransitionState.TRANSITIONING_IN;
        }
        break;
    }
  }
  
  private void Fill()
  {
    fillTimer += Time.deltaTime;
    CalculateFill();
  }
  
  private void UnFill()
  {
    fillTimer -= Time.deltaTime;
    CalculateFill();
  }
  
  private void CalculateFill()
  {
    // fillTimer itself is never clamped and can overshoot either end by one frame's delta, so the
    // ratio is clamped before the curve is evaluated.
    float progress = (fillTimer / fillDuration);
    float clampedProp = Mathf.Clamp01(progress);
    float curveProp = fillCurve.Evaluate(clampedProp);
    
    SetFillSprites(curveProp);
  }
  
  private bool CanStopTransitioning()
  {
    if(transitionState == eTransitionState.TRANSITIONING_IN && fillTimer >= fillDuration)
    {
      return true;
    }
    
    if(transitionState == eTransitionState.TRANSITIONING_OUT && fillTimer <= 0.0f)
    {
      return true;
    }
    
    return false;
  }
  
  private void Reset()
  {
    transitionState = eTransitionState.OUT;
    fillTimer = 0.0f;
    SetFillSprites(0.0f);
  }

  private void SetFillSprites(float zFillAmount)
  {
    if(fillSprite != null)
    {
      fillSprite.fillAmount = zFillAmount;
    }
    
    if(fillSprite2 != null)
    {
      fillSprite2.fillAmount = zFillAmount;
    }
    
    if(fillSprite3 != null)
    {
      fillSprite3.fillAmount = zFillAmount;
    }
  }

  private enum eTransitionState
  {
    IN,
    OUT,
    TRANSITIONING_IN,
    TRANSITIONING_OUT,
    NONE
  }
}
