/*
 * Shows the pass screen layout for the current screen state and drives its finish button and two
 * countdowns. When the state changes, each config object for another state is hidden and the
 * matching one is shown. The start and finish buttons are then set from that state's config.
 * Outside transitions, each refresh advances the finish-button fill and refreshes both timers. A
 * timer runs only when its state is current and its config object is active, and both timers
 * freeze while the finish button is held.
 */
using UnityEngine;
using System.Collections.Generic;

public class PassPlayPassScreenView : GuiTransitioningScreenView<PassPlayPassScreenState>
{
  [SerializeField]
  private DynamicLocalisedLabelTabMo startContinueButton;
  [SerializeField]
  private GameObject mainStartButton;
  [SerializeField]
  private GameObject mainFinishedButton;
  [SerializeField]
  private PassPlayPassTimedPassView timedPassView;
  [SerializeField]
  private PassPlayPassTimedStartDrawingView timedDrawingView;
  [SerializeField]
  private PassPlayPassSpriteFillButtonViewTabMo finishButton;
  [SerializeField]
  private List<PassPlayPassScreenStateConfig> configs;

  private GuiSimpleButtonView finishButtonView;

  private ePassPlayPassScreenState currentState;
  
  public override eGuiScreenType ScreenType
  {
    get
    {
      return eGuiScreenType.PASS_PLAY_PASS;
    }
  }

  protected override void Awake()
  {
    base.Awake();

    // The plain button sits on the same GameObject as the fill view. Its held flag is what freezes
    // the timers.
    finishButtonView = finishButton.Value.GetComponent<GuiSimpleButtonView>();
  }

  public override void BeforeFirstRefresh()
  {
    finishButton.Value.BeforeFirstRefresh();
    timedPassView.BeforeFirstRefresh();
    timedDrawingView.BeforeFirstRefresh();
    // NONE forces the first refresh with any other state to apply its layout.
    currentState = ePassPlayPassScreenState.NONE;
    
    base.BeforeFirstRefresh();
  }

  public override void RefreshView(PassPlayPassScreenState zScreenState)
  {
    if(currentState != zScreenState.State)
    {
      DisplayMode(zScreenState.State);
      currentState = zScreenState.State;
    }
    base.RefreshView(zScreenState);

    // During a transition, the layout and base transition still update, but the fill and the
    // timers do not advance.
    if(zScreenState.IsMidTransition)
    {
      return;
    }
    
    finishButton.Value.RefreshView();
    timedPassView.RefreshView(zScreenState.State == ePassPlayPassScreenState.TIMED_PASS && IsStateActive(ePassPlayPassScreenState.TIMED_PASS), finishButtonView.IsBeingHeldDown);
    timedDrawingView.RefreshView(zScreenState.State == ePassPlayPassScreenState.TIMED_START_DRAWING && IsStateActive(ePassPlayPassScreenState.TIMED_START_DRAWING), finishButtonView.IsBeingHeldDown);
  }

  private void DisplayMode(ePassPlayPassScreenState zState)
  {
    DeactivateOtherStates(zState);
    ActivateWantedState(zState);
  }

  private void DeactivateOtherStates(ePassPlayPassScreenState zState)
  {
    foreach(var config in configs)
    {
      if(config.state != zState)
      {
        config.screenType.EnsureActive(false);
      }
    }
  }
  
  private void ActivateWantedState(ePassPlayPassScreenState zState)
  {
    // Precondition: every state passed in has an entry in configs, because List.Find returns null
    // when none matches.
    var config = configs.Find(x => x.state == zState);
    
    config.screenType.EnsureActive(true);
    
    ManageStartButton(config);
    ManageFinishButton(config);
  }

  private void ManageStartButton(PassPlayPassScreenStateConfig zConfig)
  {
    string labelText;
    if(zConfig.state == ePassPlayPassScreenState.TWO_PASS)
    {
      labelText = "PassPlayContinueButtonLabel";
    }
    else
    {
      labelText = "PassPlayStartButtonLabel";
    }
    startContinueButton.Value.SetText(labelText);

    mainStartButton.EnsureActive(zConfig.shouldHaveContinueButton);
  }

  private void ManageFinishButton(PassPlayPassScreenStateConfig zConfig)
  {
    mainFinishedButton.EnsureActive(zConfig.shouldHaveFinishButton);
  }

  private bool IsStateActive(ePassPlayPassScreenState zState)
  {
    var config = configs.Find(x => x.state == zState);
    // activeSelf reads the object's own flag, not whether its parents are active.
    return config.screenType.activeSelf;
  }
}
