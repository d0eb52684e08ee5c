/*
 * Shows or hides its own game object: BeforeFirstRefresh hides it, RefreshView does nothing, and
 * State reports an effect state that starts as NOT_PLAYING.
 */
using UnityEngine;

public class JokerAreaCenterView : MonoBehaviour
{
	[SerializeField]
	private float duration;

	private eEffectState state = eEffectState.NOT_PLAYING;

	public eEffectState State
	{
		get
		{
			return state;
		}
	}

	public void BeforeFirstRefresh()
	{
		Deactivate();
	}

	public void RefreshView()
	{
	}

	private void Activate()
	{
		base.gameObject.SetActive(true);
	}

	public void Deactivate()
	{
		base.gameObject.SetActive(false);
	}

	public enum eEffectState
	{
		PLAYING = 0,
		NOT_PLAYING = 1
	}
}
