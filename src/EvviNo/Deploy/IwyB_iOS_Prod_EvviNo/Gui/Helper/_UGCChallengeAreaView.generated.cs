/*
 * Abstract challenge entry with name, description and done-icon fields. Init takes a challenge id
 * and is left to subclasses. onChallengeClicked is exposed to outside listeners only as
 * IListenableEvent.
 */
using UnityEngine;


public abstract class UGCChallengeAreaView<T> : MonoBehaviour where T : GuiUserInputEventArgs
{
	[SerializeField] protected UILabel challengeName;
	[SerializeField] protected UILabel challengeDescription;
	[SerializeField] protected UISprite doneIcon;

	protected UGCChallengeButton<T> button;
	protected WrappedEvent<T> onChallengeClicked = new WrappedEvent<T>();

	public abstract void Init(string zChallengeId);

	public IListenableEvent<T> OnChallengeClicked
	{
		get { return onChallengeClicked; }
	}
}
