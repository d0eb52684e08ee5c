/*
 * Shows a good or bad connection indicator inside the options overlay while a party game is
 * running, and hides itself otherwise. RefreshView compares the party game connection status with
 * the last one shown, swaps the two indicator objects when it changes, and drives the
 * bad-connection sequence by the frame's delta time. Because of that it is meant to be called once
 * per frame.
 */
using UnityEngine;

public class OptionsOverlayConnectionStatusView : MonoBehaviour
{
    [SerializeField]
    private GameObject badConnection;

    [SerializeField]
    private Sequence badConnectionSeq;

    [SerializeField]
    private GameObject goodConnection;
    
    private ePartyGameConnectionStatus currentStatus;

    public void RefreshView()
    {
        bool isInPartyGame = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.IsInPartyGame();
        if (isInPartyGame)
        {
            gameObject.EnsureActive(true);
        }
        else
        {
            gameObject.EnsureActive(false);
            return;
        }

        ePartyGameConnectionStatus desiredConnectionStatus = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ConnectionState.Status;

        // Statuses other than BAD and GOOD leave both indicators as they were, but they are still
        // remembered as the current status.
        if (currentStatus != desiredConnectionStatus)
        {
            if (desiredConnectionStatus == ePartyGameConnectionStatus.BAD)
            {
                badConnection.EnsureActive(true);
                goodConnection.EnsureActive(false);

                badConnectionSeq.Begin();
            }
            else if (desiredConnectionStatus == ePartyGameConnectionStatus.GOOD)
            {
                badConnection.EnsureActive(false);
                goodConnection.EnsureActive(true);

                badConnectionSeq.Reset();
            }
            currentStatus = desiredConnectionStatus;
        }

        // Restarting on finish loops the bad-connection sequence for as long as the status stays
        // BAD.
        if (badConnectionSeq.HasFinished && currentStatus == ePartyGameConnectionStatus.BAD)
        {
            badConnectionSeq.Begin();
        }

        if (badConnectionSeq.IsRunning)
        {
            badConnectionSeq.Advance(Time.deltaTime);
        }
    }
}
