/*
 * Drives the main photo area on each refresh: the capture flash, the polaroid preview, a
 * transition sequence for the current flow state and the viewfinder dots. When the flow state
 * changes, DisplayMode initialises the matching sequence. Every refresh then advances whichever
 * sequence matches the stored state.
 */
using UnityEngine;

public class PassPlayTakePhotoScreenMainAreaView : MonoBehaviour
{
  [SerializeField]
  private PassPlayTakePhotoScreenPolaroidAreaView polaroidOwner;

  [SerializeField]
  private PhotoFlashEffect flash;

  [SerializeField]
  private TransitionController showingMainFeedSequence;
  [SerializeField]
  private TransitionController showingCapturedImageSequence;

  [SerializeField]
  private SlidingPanelView viewfinderVisual;

  private ePassPlayTakePhotoScreenFlowState? flowState;
  
  private bool imageCaptured;
  
  public void BeforeFirstRefresh()
  {
    flash.BeforeFirstRefresh();
    polaroidOwner.BeforeFirstRefresh();
    viewfinderVisual.RefreshView(false, true);
    // Null makes the first RefreshView run DisplayMode for whatever flow state it receives.
    flowState = null;
  }

  public void RefreshView(PassPlayTakePhotoScreenState zState, bool zImageCapturedSinceLastRefresh, ePassPlayTakePhotoScreenFlowState zFlowState)
  {
    if(!StateManager.Instance.AppState.InPassPlayGame)
    {
      return;
    }

    RefreshFlashEffects(zImageCapturedSinceLastRefresh);

    polaroidOwner.RefreshView(zFlowState);

    if(!flowState.HasValue || flowState.Value != zFlowState)
    {
      DisplayMode(zFlowState);
    }

    RefreshModeSequence();
    
    bool gradientDotsShow = zFlowState == ePassPlayTakePhotoScreenFlowState.SHOWING_FEED
      && !zState.IsMidTransition;
    viewfinderVisual.RefreshView(gradientDotsShow, false); 
  }

  private void DisplayMode(ePassPlayTakePhotoScreenFlowState zFlowState)
  {
    switch(zFlowState)
    {
      case ePassPlayTakePhotoScreenFlowState.SHOWING_FEED:
        showingMainFeedSequence.Initialise(false);
        break;

      case ePassPlayTakePhotoScreenFlowState.SHOWING_CONFIRMATION:
        // The preview is refreshed before the captured-image sequence starts, so the sequence
        // shows the current drawing.
        polaroidOwner.RefreshPreviewTexture();
        showingCapturedImageSequence.Initialise(false);
        break;
    }

    // Other flow states start no sequence but are still stored, so RefreshModeSequence then
    // advances nothing.
    flowState = zFlowState;
  }

  private void RefreshModeSequence()
  {
    switch(flowState)
    {
      case ePassPlayTakePhotoScreenFlowState.SHOWING_FEED:
        showingMainFeedSequence.UpdateTransition(true);
        break;
      case ePassPlayTakePhotoScreenFlowState.SHOWING_CONFIRMATION:
        showingCapturedImageSequence.UpdateTransition(true);
        break;
    }
  }

  private void RefreshFlashEffects(bool zCaptureSinceLastRefresh)
  {
    flash.RefreshView(zCaptureSinceLastRefresh);
  }
}
