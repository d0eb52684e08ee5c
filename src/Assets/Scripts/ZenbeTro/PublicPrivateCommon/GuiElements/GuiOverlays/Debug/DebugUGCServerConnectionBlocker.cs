/*
 * Shows a debug blocker with a message, or hides it, by toggling this component's GameObject.
 */
using UnityEngine;

public class DebugUGCServerConnectionBlocker : MonoBehaviour
{
    public void Activate(string zMessage)
    {
        gameObject.SetActive(true);
        label.text = zMessage;
    }

    public void Deactivate()
    {
        gameObject.SetActive(false);
    }

    [SerializeField]
    private UILabel label;
}
