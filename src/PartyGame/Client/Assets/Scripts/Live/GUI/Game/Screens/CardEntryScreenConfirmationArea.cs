/*
 * Slides the card entry confirmation panel in and out through the sibling TransitionController.
 * Awake must run first, and BeforeFirstRefresh initialises the panel as not in.
 */
using UnityEngine;

public class CardEntryScreenConfirmationArea : MonoBehaviour 
{
	private TransitionController transition;

	protected void Awake()
	{
		transition = GetComponent<TransitionController>();
	}

	public void BeforeFirstRefresh(bool zShouldBeActive)
	{
		transition.Initialise(false);
	}

	public void RefreshView(bool zShouldBeIn)
	{
		transition.UpdateTransition(zShouldBeIn);
	}
}
