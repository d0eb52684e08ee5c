/*
 * Drives the main menu's console connection area on each refresh. It refreshes the connect button,
 * then shows the status visuals whenever the console connectivity state is searching, trying to
 * connect or CONNECTED, and passes that same flag to the spinner. BeforeFirstRefresh should run
 * first so the spinner starts with every dot in its reset colour.
 */
using UnityEngine;

public class ConsoleButtonContainerView : MonoBehaviour
{
    [SerializeField]
    private ConnectButtonSpinnerView spinner = null;

    [SerializeField]
    private GameObject tryingConnectionVisuals = null;

    [SerializeField]
    private ConsoleConnectButtonView consoleConnectButton = null;

    public void BeforeFirstRefresh()
    { 
        consoleConnectButton.BeforeFirstRefresh();
        spinner.BeforeFirstRefresh();
    }

    public void RefreshView(bool zIsTransitioning)
    {
        consoleConnectButton.RefreshView();

        bool canSpin = false;

        DebugConsoleConnectivityState state = SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState;
        bool isConnected = false;

        if (state.HasConnection() == true)
        {            
            // Status is read only when a connection exists, so a missing connection simply counts
            // as not connected.
            isConnected = state.ConnectionState.Status == DebugConsoleConnectionState.eConnectionStatus.CONNECTED;
        }

        if (state.IsSearchingOrTryingToConnect() == true || isConnected == true) //show status lights state
        {
            canSpin = true;
            tryingConnectionVisuals.EnsureActive(true);
        }
        else //don't show status light state
        {
            tryingConnectionVisuals.EnsureActive(false);
        }

        // Mid-transition the spinner gets no refresh and its timers pause, while the button and
        // status visuals above still update.
        if (zIsTransitioning == true)
        {
            return;
        }

        spinner.RefreshView(canSpin);
    }
}
