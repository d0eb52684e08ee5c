/*
 * Drives the party game bad-connection sequence from the shared connection status. A change to BAD
 * starts it, a change to GOOD resets it, and while the status stays BAD it restarts each time it
 * finishes. The sequence advances by the frame's delta time on each RefreshView, so it plays at
 * normal speed only when refreshed once per frame.
 */
using UnityEngine;

public class PartyGameConnectionStatusConnectionDisplayView : MonoBehaviour
{
    [SerializeField]
    private Sequence badConnectionSeq;
    
    private ePartyGameConnectionStatus currentStatus;

    public void RefreshView()
    {
        ePartyGameConnectionStatus desiredConnectionStatus = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ConnectionState.Status;

        if (currentStatus != desiredConnectionStatus)
        {
            if (desiredConnectionStatus == ePartyGameConnectionStatus.BAD)
            {
                badConnectionSeq.Begin();
            }
            else if (desiredConnectionStatus == ePartyGameConnectionStatus.GOOD)
            {
                badConnectionSeq.Reset();
            }
            currentStatus = desiredConnectionStatus;
        }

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
