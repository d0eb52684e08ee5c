/*
 * Each frame reads the recorder's current level, shapes it through a response curve, and shows it
 * as a microphone fill between minFill and full; only while recording does it also tint the
 * foreground widgets between the two colours.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChatLogAudioRecordingLevelView : MonoBehaviour
{
	[SerializeField]
	private List<UIWidget> foregroundWidgets;

	[SerializeField]
	private Color zeroAmpColour;

	[SerializeField]
	private Color maxAmpColour;

	[SerializeField]
	private UISprite micLevelSprite;

	[SerializeField]
	private AnimationCurve responseCurve;

	[SerializeField]
	private float minFill = 0.3f;

	private void	Update()
	{
		float amp = SingletonMonoBehaviour<SoundRecorder>.Instance.GetCurrentRecordingLevel();

		float adjAmp = this.responseCurve.Evaluate(amp);

		if(SingletonMonoBehaviour<SoundRecorder>.Instance.IsRecording())
		{
			Color colour = Color.Lerp(this.zeroAmpColour, this.maxAmpColour, adjAmp);

			foreach(UIWidget widget in this.foregroundWidgets)
			{
				widget.color = colour;
			}
		}

		// The fill updates even when not recording; e.g. minFill 0.3 and a shaped level of 0.5
		// give a fill of 0.65.
		float fill = Mathf.Lerp(this.minFill, 1f, adjAmp);

		this.micLevelSprite.fillAmount = fill;
	}
}
