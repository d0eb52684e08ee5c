/*
 * Shows the next entry of labels each time the object is enabled, wrapping round, so labels a, b
 * show a, b, a.
 */
using System.Collections.Generic;
using UnityEngine;

public class DebugConnectButton : MonoBehaviour
{
    [SerializeField]
    private UILabel label;

    [SerializeField]
    private List<string> labels = new List<string>();

    private int index;

    private void OnEnable()
    {
        // labels needs at least one entry, or this indexing throws.
        label.text = labels[index];
        index++;
        if (index >= labels.Count)
        {
            index = 0;
        }
    }
}
