/*
 * A profile flow step button. SetState shows either its enabled/selected child or its disabled
 * child and switches interactivity, and Update passes the toggled flag to the attached
 * ButtonInteractionToggleView every frame. A locked flag, set in Awake and cleared only by
 * CURRENT_MODE, makes ENABLED render as toggled and non-interactive until this button has once
 * been the current step.
 */
using UnityEngine;

public class ProfileFlowButtonView : GuiSimpleButtonView
{
  [SerializeField]
  private GameObject enabledSelectedView;

  [SerializeField]
  private GameObject disabledView;
  protected ButtonInteractionToggleView interactionView;
  protected bool toggled;

  private bool locked = true;

  protected override void Awake()
  {
    base.Awake();
    interactionView = GetComponent<ButtonInteractionToggleView>();
    interactionView.BeforeFirstRefresh();
    locked = true;
  }

  protected override void Update()
  {
    base.Update();
    interactionView.RefreshView(toggled);
  }

  public void SetState(ProfileFlowButtonView.eProfileButtonState zState)
  {
    // If either child view is unassigned, the whole button object is hidden instead of being
    // updated.
    if (!(enabledSelectedView == null) && !(disabledView == null))
    {
      switch (zState)
      {
        case ProfileFlowButtonView.eProfileButtonState.DISABLED:
          enabledSelectedView.SetActive(false);
          disabledView.SetActive(true);
          DisableInteractivity();
          break;
        case ProfileFlowButtonView.eProfileButtonState.ENABLED:
          // Before this button's first CURRENT_MODE, an ENABLED step looks selected but cannot be
          // clicked.
          if (locked)
          {
            toggled = true;
            enabledSelectedView.SetActive(true);
            disabledView.SetActive(false);
            DisableInteractivity();
            break;
          }
          toggled = false;
          enabledSelectedView.SetActive(true);
          disabledView.SetActive(false);
          EnableInteractivity();
          break;
        case ProfileFlowButtonView.eProfileButtonState.CURRENT_MODE:
          toggled = true;
          enabledSelectedView.SetActive(true);
          disabledView.SetActive(false);
          DisableInteractivity();
          locked = false;
          break;
      }
    }
    else
    {
      gameObject.SetActive(false);
    }
  }

  public enum eProfileButtonState
  {
    DISABLED,
    ENABLED,
    CURRENT_MODE,
  }
}
