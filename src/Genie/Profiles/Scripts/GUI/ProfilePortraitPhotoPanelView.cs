/*
 * Base panel that plays a transition when the photo screen's mode changes. On a change it drops
 * any running transition, disables interactivity on every listed container, picks the capture or
 * confirm transition and initialises it inactive; each same-mode refresh after that advances it
 * toward active until its timeline finishes, when interactivity returns. BeforeFirstRefresh
 * records the starting mode, so the first refresh is not treated as a change.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProfilePortraitPhotoPanelView : MonoBehaviour
{
    [SerializeField] private TransitionController showCaptureTransition;
    [SerializeField] private TransitionController showConfirmTransition;

    [SerializeField] private List<GuiInteractiveElementViewContainer> viewContainers;

    private ProfilePortraitPhotoScreenState.eMode currentMode;
    private TransitionController currentTransition;

    public virtual void BeforeFirstRefresh(ProfilePortraitPhotoScreenState.eMode zMode)
    {
        currentMode = zMode;
    }

    public virtual void RefreshView(ProfilePortraitPhotoScreenState.eMode zMode)
    {
        if (currentMode != zMode)
        {
            currentMode = zMode;

            // Ending first re-enables the containers and drops the old transition, then
            // StartTransition disables them again, so a change mid-transition restarts from the
            // new mode.
            EndTransition();
            StartTransition();
        }
        else
        {
            ContinueTransition();
        }
    }

    private void EndTransition()
    {
        currentTransition = null;

        foreach (GuiInteractiveElementViewContainer viewContainer in viewContainers)
        {
            viewContainer.EnableInteractivity();
        }
    }

    private void StartTransition()
    {
        foreach (GuiInteractiveElementViewContainer viewContainer in viewContainers)
        {
            viewContainer.DisableInteractivity();
        }

        // A mode with neither case leaves currentTransition null, so ContinueTransition has
        // nothing to advance.
        switch (currentMode)
        {
            case ProfilePortraitPhotoScreenState.eMode.FEED_NO_PHOTO:
                currentTransition = showCaptureTransition;
                currentTransition.Initialise(zShouldBeActive: false);
                break;
            case ProfilePortraitPhotoScreenState.eMode.PHOTO_CONFIRM:
                currentTransition = showConfirmTransition;
                currentTransition.Initialise(zShouldBeActive: false);
                break;
        }
    }

    private void ContinueTransition()
    {
        if (currentTransition != null)
        {
            currentTransition.UpdateTransition(zShouldBeActive: true);
            // Once finished, EndTransition clears the transition, so later refreshes in the same
            // mode skip this block.
            if (currentTransition.Timeline.HasFinished)
            {
                EndTransition();
            }
        }
    }
}
