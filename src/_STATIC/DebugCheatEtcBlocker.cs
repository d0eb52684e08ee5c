/*
 * Every frame passes false to EnsureActive on the blocker widget's game object.
 */
using UnityEngine;

public class DebugCheatEtcBlocker : MonoBehaviour
{
    [SerializeField]
    private UIWidget blocker;

    private void Update()
    {
        bool zIsOn = false;
        blocker.gameObject.EnsureActive(zIsOn);
    }
}
