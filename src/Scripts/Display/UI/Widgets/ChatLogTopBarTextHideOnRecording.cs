/*
 * Hides the label while the SoundRecorder is recording. The label comes back once recording has
 * been stopped for longer than showDelay seconds; for example, with showDelay 0.5 and 0.2-second
 * frames, it reappears on the third frame, at 0.6.
 */
using UnityEngine;

public class ChatLogTopBarTextHideOnRecording : MonoBehaviour
{
    [SerializeField]
    private UILabel label;
    [SerializeField]
    private float showDelay;

    private float showTimer;

	private void Update()
	{
		bool isRecording = SoundRecorder.Instance.IsRecording();

        if (!isRecording)
        {
            if (showTimer < showDelay)
            {
                showTimer = showTimer + Time.deltaTime;

                if (showTimer > showDelay)
                {
                    label.gameObject.EnsureActive(true);
                }
            }
        }
        else
        {
            showTimer = 0;
            label.gameObject.EnsureActive(false);
        }
	}

}
