/// <summary>
/// Turns pass screen widget events into screen input events on userInputEvent. A next-player click
/// or either countdown finishing requests the next player, and a completed finish-button fill
/// requests finishing. Pressing or releasing the finish button emits sound commands.
/// </summary>
public class PassPlayPassScreenUserInputRelayer : GuiUserInputRelayer<PassPlayPassScreenDeviceSpecificUserInputs, PassPlayPassScreenSharedUserInputs>
{
  /// <summary>
  /// Listeners are registered only here, so the serialized inputs must already be assigned when the
  /// component wakes.
  /// </summary>
  protected virtual void Awake()
  {
    RegisterHandlers();
  }
  
  private void RegisterHandlers()
  {
    var DeviceInputs = DeviceSpecificInputs;
    DeviceInputs.nextPlayerButton.ButtonClickedEvent.RegisterListener(HandleNextPlayerButtonClick);
    DeviceInputs.finishButton.FillCompleteEvent.RegisterListener(HandleFinishedButtonComplete);
    DeviceInputs.finishButton.Button.ButtonReleasedEvent.RegisterListener(HandleFinishButtonRelease);
    DeviceInputs.finishButton.Button.ButtonPressedEvent.RegisterListener(HandleFinishButtonPressed);
    
    var SharedInputs = this.SharedInputs;
    SharedInputs.timedPassView.TimerFinished.RegisterListener(HandleNextPlayerButtonClick);
    SharedInputs.timedDrawingPassView.TimerFinished.RegisterListener(HandleNextPlayerButtonClick);
  }
  
  private void HandleNextPlayerButtonClick()
  {
    userInputEvent.Trigger(new PassPlayPassScreenNextPlayerEventArgs());
  }
  
  private void HandleFinishedButtonComplete()
  {
    userInputEvent.Trigger(new PassPlayPassScreenFinishedEventArgs());
  }

  private void HandleFinishButtonRelease()
  {
    // Reverses the press handler: the finish-button sound stops and the two sounds paused on press
    // resume.
    userInputEvent.Trigger(new RelayerSoundEventArgs(SoundEvent.eSoundEvent.PASS_PLAY_FINISH_BUTTON, eSoundAction.STOP));
    userInputEvent.Trigger(new RelayerSoundEventArgs(SoundEvent.eSoundEvent.PASS_PLAY_READY_SET_DRAW_START, eSoundAction.UNPAUSE));
    userInputEvent.Trigger(new RelayerSoundEventArgs(SoundEvent.eSoundEvent.PASS_PLAY_PASS_TIMER, eSoundAction.UNPAUSE));
  }

  private void HandleFinishButtonPressed()
  {
    // While the finish button is held, its sound plays and the start and pass-timer sounds pause.
    // This matches the screen view, which freezes both countdowns while that button is held.
    userInputEvent.Trigger(new RelayerSoundEventArgs(SoundEvent.eSoundEvent.PASS_PLAY_FINISH_BUTTON, eSoundAction.PLAY));
    userInputEvent.Trigger(new RelayerSoundEventArgs(SoundEvent.eSoundEvent.PASS_PLAY_READY_SET_DRAW_START, eSoundAction.PAUSE));
    userInputEvent.Trigger(new RelayerSoundEventArgs(SoundEvent.eSoundEvent.PASS_PLAY_PASS_TIMER, eSoundAction.PAUSE));
  }
}
