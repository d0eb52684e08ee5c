/*
 * Polls the connected Wi-Fi SSID and raises show and hide events for a connectivity overlay
 * through WifiConnectivityEvent. Each frame does one of three things. It waits out the first
 * testPeriod to record a baseline SSID; or, while the overlay is open, it times it until
 * overlayDuration has passed and asks for it to close; or it compares the current SSID with the
 * baseline every testPeriod. A change updates the baseline. When the screen and game state allow,
 * it then asks for the overlay, with a status chosen from the new SSID.
 */
using UnityEngine;

public class WifiConnectivityWorker : MonoBehaviour 
{
   public IListenableEvent<WifiConnectivityOverlayEventArgs> WifiConnectivityEvent
   {
      get { return this.wifiConnectivityEvent; }
   }

   // Update is called once per frame
   void Update () 
   {
      if (this.initialised)
      {
        if (this.OverlayIsAlreadyOpen())
        {
          this.UpdateTimer();

          if (this.OverlayOpenLongEnough())
          {
            this.CloseOverlay();
          }
        }
        else
        {
          // This timer only advances in this branch, so polling pauses while the overlay is open.
          // With testPeriod 2, the check runs on the first frame the total exceeds 2 seconds, and
          // the timer then restarts from zero.
          this.timer += Time.deltaTime;

          if (this.timer > this.testPeriod)
          {
            this.CheckSSID();
            this.timer = 0;
          }
        }

      }
      else
      {
         this.timer += Time.deltaTime;

         if (this.timer > this.testPeriod)
         {
            // The first reading only sets the baseline, so a network already connected at startup
            // never shows the overlay.
            this.initialised = true;

            string connectedSSID = this.GetSSID();
            this.previousSSID = connectedSSID;

         }
      }
	}

  private void CheckSSID()
  {
    bool hasChanged = this.HasWifiConnectivityChanged();

    if (hasChanged)
    {
      this.ImmediateChange();
    }
  }

  private string GetSSID()
  {
    return DeviceConnectivityPlugin.GetDeviceWifiSSID();
  }

   private bool HasWifiConnectivityChanged()
   {
      string currentSSID = this.GetSSID();
      if (currentSSID != this.previousSSID)
      {
         return true;
      }

      return false;
   }

   private bool OverlayIsAlreadyOpen()
   {
      return StateManager.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(eGuiOverlayType.WIFI_CONNECTIVITY);
   }

  private bool OverlayOpenLongEnough()
   {
      if (this.overlayOpenTimer >= this.overlayDuration)
      {
         return true;
      }

      return false;
   }

   private void UpdateTimer()
   {
      this.overlayOpenTimer += Time.deltaTime;
   }

  private void ImmediateChange()
  {
    // Update ssid
    string currentSSID = this.GetSSID();
    // The baseline is updated even when the overlay is not allowed, so a change during a blocked
    // screen is not reported later.
    this.previousSSID = currentSSID;

    // Restarting the open timer here lets the overlay stay up for the full overlayDuration.
    this.overlayOpenTimer = 0;

    if (!this.AllowedToOpenOverlay())
    {
      return;
    }

    // A non-empty SSID is shown by name, an empty string gives WIFI_MISC, and null gives
    // DISCONNECTED.
    if (currentSSID != null)
    {
      if (currentSSID != "")
      {
        this.wifiConnectivityEvent.Trigger(new WifiConnectivityOverlayEventArgs(WifiConnectivityOverlayEventArgs.eEventType.SHOW_OVERLAY, eWifiConnectivityOverlayStatus.WIFI_SSID, currentSSID));
      }
      else
      {
        this.wifiConnectivityEvent.Trigger(new WifiConnectivityOverlayEventArgs(WifiConnectivityOverlayEventArgs.eEventType.SHOW_OVERLAY, eWifiConnectivityOverlayStatus.WIFI_MISC, currentSSID));
      }
    }
    else
    {
      this.wifiConnectivityEvent.Trigger(new WifiConnectivityOverlayEventArgs(WifiConnectivityOverlayEventArgs.eEventType.SHOW_OVERLAY, eWifiConnectivityOverlayStatus.DISCONNECTED, null));
    }


  }

  private void CloseOverlay()
  {
    this.wifiConnectivityEvent.Trigger(new WifiConnectivityOverlayEventArgs(WifiConnectivityOverlayEventArgs.eEventType.HIDE_OVERLAY, eWifiConnectivityOverlayStatus.NONE, null));
  }

  private bool AllowedToOpenOverlay()
  {
    // Checks run in this order, so a party game or the home screen allows the overlay even if a
    // later blocking condition also holds.
    bool inPartyGame = StateManager.Instance.AppState.PartyGameState.IsInPartyGame();
    if (inPartyGame)
    {
      return true;
    }

    bool inHomeScreen = StateManager.Instance.AppState.GuiState.CurrentScreen.ScreenType == eGuiScreenType.INITIAL;
    if (inHomeScreen)
    {
      return true;
    }

    bool inPassPlayGame = StateManager.Instance.AppState.InPassPlayGame;
    if (inPassPlayGame)
    {
      return false;
    }

    bool inUGCHomeScreen = StateManager.Instance.AppState.GuiState.CurrentScreen.ScreenType == eGuiScreenType.UGC_CREATE_HUB;
    if (inUGCHomeScreen)
    {
      return false;
    }

    bool inCreationScreen = StateManager.Instance.AppState.UgcActiveCreationStateContainer.HasActiveUgcState;
    if (inCreationScreen)
    {
      return false;
    }

    return true;
  }

   [SerializeField]
   private float overlayDuration = 3.0f;

   [SerializeField]
   private float testPeriod = 2.0f;

   private string previousSSID;
   private float timer;
   private float overlayOpenTimer;
   private bool initialised;
   
   private WrappedEvent<WifiConnectivityOverlayEventArgs> wifiConnectivityEvent = new WrappedEvent<WifiConnectivityOverlayEventArgs>();
}
