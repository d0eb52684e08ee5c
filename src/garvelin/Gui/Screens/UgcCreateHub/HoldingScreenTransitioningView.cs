/*
 * Fades a label and a sprite together from one colour to another over a set duration, shaped by an
 * animation curve. BeforeFirstRefresh resets both to the start colour and marks the fade PLAYING.
 * Each RefreshView shows the object, adds the frame time, and sets NOT_PLAYING once the fade
 * completes.
 */
using UnityEngine;

public class HoldingScreenTransitioningView : MonoBehaviour
{
	[SerializeField]
	public UILabel label;

	[SerializeField]
	private UISprite sprite;

	[SerializeField]
	private float duration;

	[SerializeField]
	private AnimationCurve anim;

	[SerializeField]
	private Color from;

	[SerializeField]
	private Color to;

	private float transition;

	private eState state = eState.NOT_PLAYING;

	public eState State
	{
		get
		{
			return state;
		}
	}

	public void BeforeFirstRefresh()
	{
		label.color = from;
		sprite.color = from;
		transition = 0f;
		state = eState.PLAYING;
	}

	public void RefreshView()
	{
		Activate();
		transition += Time.deltaTime;
		// For example, a duration of 0.5 with 0.25 seconds elapsed gives 0.5; clamping holds the
		// colour at the curve's end value once time passes the duration.
		float num = Mathf.Clamp01(transition / duration);
		float num2 = anim.Evaluate(num);
		Color color = Color.Lerp(from, to, num2);
		sprite.color = color;
		label.color = color;
		if (num >= 1f)
		{
			state = eState.NOT_PLAYING;
		}
		else
		{
			state = eState.PLAYING;
		}
	}

	public void Deactivate()
	{
		base.gameObject.SetActive(false);
	}

	private void Activate()
	{
		base.gameObject.SetActive(true);
	}

	public enum eState
	{
		PLAYING = 0,
		NOT_PLAYING = 1
	}
}
