/*
 * Shows the row of profile-creation step buttons (name, photo, card, an optional disconnect and
 * confirm) and turns their clicks into PartyGameProfileFlowControlEventArgs on UserInputEvent.
 * RefreshView(screen) reads the shared party game state on each call. Outside
 * GAME_START_PROFILE_CREATION it hides the whole row. Inside it, the profile creation progress
 * decides which steps are ENABLED, and then the screen passed in marks its own step as
 * CURRENT_MODE. The private overload pushes the five resulting states to the buttons.
 */
using UnityEngine;

public class ProfileFlowButtonArrayView : GuiInteractiveElementViewContainer
{
  [SerializeField]
  private ProfileFlowButtonView editNameButton;

  [SerializeField]
  private ProfileFlowButtonView editPhotoButton;

  [SerializeField]
  private ProfileFlowButtonView editCardButton;

  [SerializeField]
  private ProfileFlowButtonView disconnectButton;

  [SerializeField]
  private ProfileFlowButtonView confirmButton;
  /// <summary>
  /// Listeners receive one event per click, each holding only the flow event type of the button
  /// that was pressed.
  /// </summary>
  protected WrappedEvent<GuiUserInputEventArgs> userInputEvent = new WrappedEvent<GuiUserInputEventArgs>();
  public IListenableEvent<GuiUserInputEventArgs> UserInputEvent => userInputEvent;

  protected override void Awake()
  {
    base.Awake();
    editNameButton.ButtonClickedEvent.RegisterListener(HandleEditNameButtonClicked);
    editPhotoButton.ButtonClickedEvent.RegisterListener(HandleEditPhotoButtonClicked);
    editCardButton.ButtonClickedEvent.RegisterListener(HandleEditCardButtonClicked);
    confirmButton.ButtonClickedEvent.RegisterListener(HandleConfirmButtonClicked);
    // The disconnect button may be left unassigned in the scene; then no listener is added and the
    // private RefreshView skips its state.
    if(disconnectButton!=null)
    {
      disconnectButton.ButtonClickedEvent.RegisterListener(HandleDisconnectButtonClicked);
    }
  }

  public void RefreshView(eGuiScreenType zScreen)
  {
    if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.GameState != PartyGameState.ePartyGameState.GAME_START_PROFILE_CREATION)
    {
      gameObject.SetActive(false);
    }
    else
    {
      gameObject.SetActive(true);
      // Every step starts DISABLED except disconnect, which no branch below changes, so it is
      // ENABLED whenever the row is shown.
      ProfileFlowButtonView.eProfileButtonState zNameState = ProfileFlowButtonView.eProfileButtonState.DISABLED;
      ProfileFlowButtonView.eProfileButtonState zCardState = ProfileFlowButtonView.eProfileButtonState.DISABLED;
      ProfileFlowButtonView.eProfileButtonState zPhotoState = ProfileFlowButtonView.eProfileButtonState.DISABLED;
      ProfileFlowButtonView.eProfileButtonState zDisconnectState = ProfileFlowButtonView.eProfileButtonState.ENABLED;
      ProfileFlowButtonView.eProfileButtonState zConfirmState = ProfileFlowButtonView.eProfileButtonState.DISABLED;

      // Progress rules: COMPLETE enables name, card, photo and confirm; SET_NAME enables name,
      // card and photo; SET_PHOTO enables card and photo; SET_CARD enables only card. Any other
      // value keeps the defaults.
      switch (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ProfileCreationState)
      {
        case PartyGameState.ePartyGameProfileCreationState.COMPLETE:
          zNameState = ProfileFlowButtonView.eProfileButtonState.ENABLED;
          zCardState = ProfileFlowButtonView.eProfileButtonState.ENABLED;
          zPhotoState = ProfileFlowButtonView.eProfileButtonState.ENABLED;
          zConfirmState = ProfileFlowButtonView.eProfileButtonState.ENABLED;
          break;
        case PartyGameState.ePartyGameProfileCreationState.SET_NAME:
          zNameState = ProfileFlowButtonView.eProfileButtonState.ENABLED;
          zCardState = ProfileFlowButtonView.eProfileButtonState.ENABLED;
          zPhotoState = ProfileFlowButtonView.eProfileButtonState.ENABLED;
          break;
        case PartyGameState.ePartyGameProfileCreationState.SET_CARD:
          zCardState = ProfileFlowButtonView.eProfileButtonState.ENABLED;
          break;
        case PartyGameState.ePartyGameProfileCreationState.SET_PHOTO:
          zCardState = ProfileFlowButtonView.eProfileButtonState.ENABLED;
          zPhotoState = ProfileFlowButtonView.eProfileButtonState.ENABLED;
          break;
      }
      // This runs after the progress switch, so the screen wins. For example, on NAME_ENTRY during
      // SET_CARD the name button shows CURRENT_MODE even though progress left it DISABLED.
      switch (zScreen)
      {
        case eGuiScreenType.NAME_ENTRY:
          zNameState = ProfileFlowButtonView.eProfileButtonState.CURRENT_MODE;
          break;
        case eGuiScreenType.CARD_ENTRY:
          zCardState = ProfileFlowButtonView.eProfileButtonState.CURRENT_MODE;
          break;
        case eGuiScreenType.PROFILE_PORTRAIT_PHOTO:
          zPhotoState = ProfileFlowButtonView.eProfileButtonState.CURRENT_MODE;
          break;
        // Both the confirm screen and the UGC picker screen mark the confirm step as current.
        case eGuiScreenType.CONFIRM_PROFILE:
        case eGuiScreenType.PARTY_UGC_PICKER:
          zConfirmState = ProfileFlowButtonView.eProfileButtonState.CURRENT_MODE;
          break;
      }

      RefreshView(zNameState, zCardState, zPhotoState, zDisconnectState, zConfirmState);
    }
  }

  /// <summary>
  /// Name, photo and card are each set on every call. A button whose child views are unassigned is
  /// hidden by its own SetState.
  /// </summary>
  private void RefreshView(ProfileFlowButtonView.eProfileButtonState zNameState, ProfileFlowButtonView.eProfileButtonState zCardState, ProfileFlowButtonView.eProfileButtonState zPhotoState, ProfileFlowButtonView.eProfileButtonState zDisconnectState, ProfileFlowButtonView.eProfileButtonState zConfirmState)
  {
    this.editNameButton.SetState(zNameState);
    this.editPhotoButton.SetState(zPhotoState);
    this.editCardButton.SetState(zCardState);
    if (disconnectButton != null)
    {
      this.disconnectButton.SetState(zDisconnectState);
    }
    this.confirmButton.SetState(zConfirmState);
  }
  private void HandleEditNameButtonClicked()
  {
    userInputEvent.Trigger(new PartyGameProfileFlowControlEventArgs(PartyGameProfileFlowControlEventArgs.eProfileFlowEventType.EDIT_NAME));
  }

  private void HandleEditPhotoButtonClicked()
  {
    userInputEvent.Trigger(new PartyGameProfileFlowControlEventArgs(PartyGameProfileFlowControlEventArgs.eProfileFlowEventType.EDIT_PHOTO));
  }

  private void HandleEditCardButtonClicked()
  {
    userInputEvent.Trigger(new PartyGameProfileFlowControlEventArgs(PartyGameProfileFlowControlEventArgs.eProfileFlowEventType.EDIT_CARD));
  }

  private void HandleDisconnectButtonClicked()
  {
    userInputEvent.Trigger(new PartyGameProfileFlowControlEventArgs(PartyGameProfileFlowControlEventArgs.eProfileFlowEventType.DISCONNECT));
  }

  private void HandleConfirmButtonClicked()
  {
    // The confirm button raises EDIT_GO_TO_CONFIRM_SCREEN.
    userInputEvent.Trigger(new PartyGameProfileFlowControlEventArgs(PartyGameProfileFlowControlEventArgs.eProfileFlowEventType.EDIT_GO_TO_CONFIRM_SCREEN));
  }
}
