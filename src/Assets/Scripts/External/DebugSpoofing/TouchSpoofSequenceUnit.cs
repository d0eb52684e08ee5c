/*
 * Holds a list of touch spoofs and a loop flag in the inspector. SetSequence passes the entries
 * before the loop flag, because loading entries clears the flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class TouchSpoofSequenceUnit : MonoBehaviour
{
    const float BOX_SIZE_NORMAL = .1f;
    const float BOX_SIZE_SMALL = .05f;
    [SerializeField]
    private bool loop = false;

    public bool Loop
    {
        get { return loop; }
        set { loop = value; }
    }

    [SerializeField]
    public List<BaseTouchSpoof> entries = new List<BaseTouchSpoof>();

    public void SetSequence()
    {
        TouchInputSingleton.Instance.SetTouchSpoofEntries(entries);
        TouchInputSingleton.Instance.SetLoop(loop);
    }
}
