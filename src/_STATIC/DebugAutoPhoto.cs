/*
 * Cheat keys 9 and 8 start and stop automatic presses of the photo capture button, sending OnClick
 * every period seconds while it is active.
 */
using UnityEngine;

public class DebugAutoPhoto : MonoBehaviour
{
    private bool go;

    [SerializeField]
    private GuiSimpleButtonView photoCapButton;

    [SerializeField]
    private float period = 0.1f;

    private float time;

    private void Start()
    {
        StaticCheatObject.RegisterForCheat("AutoP go", Go, KeyCode.Alpha9);
        StaticCheatObject.RegisterForCheat("AutoP stop", Stop, KeyCode.Alpha8);
    }

    private void Go()
    {
        go = true;
    }

    private void Stop()
    {
        go = false;
    }

    private void Update()
    {
        if (go)
        {
            time -= Time.deltaTime;
            // time starts at 0, so the first frame after Go clicks at once. With period 0.1, later
            // clicks come about every 0.1 units of Time.deltaTime, at most one per frame.
            if (time < 0f)
            {
                time = period;
                if (photoCapButton.gameObject.activeInHierarchy && photoCapButton.gameObject.activeSelf)
                {
                    photoCapButton.SendMessage("OnClick");
                }
            }
        }
    }
}
