/*
 * Animates a two-position toggle between an on end for a GUEST profile and an off end for
 * EXISTING. Awake forwards the sibling GuiSimpleButtonView's clicks through ToggleEvent.
 * BeforeFirstRefresh snaps the visuals to the end that matches the local player's profile type in
 * the shared game state. RefreshToggleLerp runs a four-state machine that moves accumulated time
 * toward toggleDuration for GUEST or toward zero for None. It then maps the clamped ratio through
 * the curve onto the two sprite fills and the thumb position.
 */
using UnityEngine;

public class GuestToggleView : MonoBehaviour
{
  [SerializeField]
  private GameObject toggleThumb;

  [SerializeField]
  private UISprite toggleOffSprite;

  [SerializeField]
  private UISprite toggleOnSprite;

  [SerializeField]
  private AnimationCurve toggleCurve;

  [SerializeField]
  private Vector3 onPosition;

  [SerializeField]
  private Vector3 offPosition;

  [SerializeField]
  private float toggleDuration;

  private GuiSimpleButtonView button;
  /// <summary>
  /// Seconds accumulated toward the on end; each time an end is reached it is snapped to exactly 0
  /// or toggleDuration.
  /// </summary>
  private float transitioned;

  private GuestToggleView.eTransitionState transitionState;
  protected WrappedEvent toggleEvent = new WrappedEvent();
  public IListenableEvent ToggleEvent => toggleEvent;

  private void Awake()
  {
    button = GetComponent<GuiSimpleButtonView>();
    // A click only re-raises ToggleEvent; the visual state follows the profile type passed to
    // RefreshToggleLerp, not the click.
    button.ButtonClickedEvent.RegisterListener(toggleEvent.Trigger);
  }

  public void BeforeFirstRefresh()
  {
    SetupToggle();
  }

  public void RefreshView()
  {
  }

  /// <summary>
  /// GUEST moves toward on and None moves toward off. EXISTING leaves the time unchanged in every
  /// state, so a transition in progress holds its current position while the visuals are still
  /// reapplied.
  /// </summary>
  private void RefreshToggleLerp(PlayerDetailState.eProfileType zProfileType)
  {
    switch (this.transitionState)
    {
      case GuestToggleView.eTransitionState.IN:
        if (zProfileType == PlayerDetailState.eProfileType.GUEST)
          return;
        if (zProfileType == PlayerDetailState.eProfileType.None)
        {
          this.transitionState = GuestToggleView.eTransitionState.TRANSITIONING_OUT;
          this.transitioned -= Time.deltaTime;
          break;
        }
        break;
      case GuestToggleView.eTransitionState.OUT:
        if (zProfileType == PlayerDetailState.eProfileType.GUEST)
        {
          this.transitionState = GuestToggleView.eTransitionState.TRANSITIONING_IN;
          this.transitioned += Time.deltaTime;
          break;
        }
        if (zProfileType == PlayerDetailState.eProfileType.None)
          return;
        break;
      case GuestToggleView.eTransitionState.TRANSITIONING_IN:
        if (zProfileType == PlayerDetailState.eProfileType.GUEST)
        {
          this.transitioned += Time.deltaTime;
          break;
        }
        if (zProfileType == PlayerDetailState.eProfileType.None)
        {
          this.transitionState = GuestToggleView.eTransitionState.TRANSITIONING_OUT;
          this.transitioned -= Time.deltaTime;
          break;
        }
        break;
      case GuestToggleView.eTransitionState.TRANSITIONING_OUT:
        if (zProfileType == PlayerDetailState.eProfileType.GUEST)
        {
          this.transitionState = GuestToggleView.eTransitionState.TRANSITIONING_IN;
          this.transitioned += Time.deltaTime;
          break;
        }
        if (zProfileType == PlayerDetailState.eProfileType.None)
        {
          this.transitioned -= Time.deltaTime;
          break;
        }
        break;
    }
    // Example: with toggleDuration 0.5 and transitioned 0.25 the ratio is 0.5 before the curve.
    // The curve result becomes the on fill, its complement the off fill, and the lerp factor for
    // the thumb between offPosition and onPosition.
    float num1 = this.transitioned / this.toggleDuration;
    float num2 = Mathf.Clamp01(num1);
    float time = this.toggleCurve.Evaluate(num2);
    this.toggleOnSprite.fillAmount = time;
    this.toggleOffSprite.fillAmount = 1f - time;
    this.toggleThumb.transform.localPosition = Vector3.Lerp(this.offPosition, this.onPosition, time);
    // Reaching either end snaps transitioned to that bound and settles the state, so overshoot
    // from the last frame's delta is dropped and the next change starts from an exact end.
    if (num2 >= 1f)
    {
      this.transitionState = GuestToggleView.eTransitionState.IN;
      this.transitioned = this.toggleDuration;
    }
    else
    {
      if (num2 > 0f)
        return;
      this.transitionState = GuestToggleView.eTransitionState.OUT;
      this.transitioned = 0.0f;
    }
  }

  private void SetupToggle()
  {
    // A profile type other than GUEST or EXISTING leaves the state fields as they were and paints
    // the off position.
    float time = 0.0f;
    switch (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.LocalPlayerProfileType)
    {
      case PlayerDetailState.eProfileType.GUEST:
        time = 1f;
        this.transitionState = GuestToggleView.eTransitionState.IN;
        this.transitioned = this.toggleDuration;
        break;
      case PlayerDetailState.eProfileType.EXISTING:
        time = 0.0f;
        this.transitionState = GuestToggleView.eTransitionState.OUT;
        this.transitioned = 0.0f;
        break;
    }
    this.toggleOnSprite.fillAmount = time;
    this.toggleOffSprite.fillAmount = 1f - time;
    this.toggleThumb.transform.localPosition = Vector3.Lerp(this.offPosition, this.onPosition, time);
  }

  private enum eTransitionState
  {
    IN,
    TRANSITIONING_IN,
    TRANSITIONING_OUT,
    OUT,
  }
}
