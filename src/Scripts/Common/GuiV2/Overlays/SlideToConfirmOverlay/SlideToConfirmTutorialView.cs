/*
 * Base tutorial view: Activate and Reset both make the object active and Deactivate makes it
 * inactive. Subclasses extend these by calling the base first.
 */
using UnityEngine;

public class SlideToConfirmTutorialView : MonoBehaviour {
	#region Public Methods
	public virtual void Activate() {
		gameObject.EnsureActive(true);
	}

	public virtual void Reset() {
		gameObject.EnsureActive(true);
	}

	public virtual void Deactivate() {
		gameObject.EnsureActive(false);
	}
	#endregion
}
