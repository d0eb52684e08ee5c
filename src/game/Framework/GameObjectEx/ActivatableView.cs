/*
 * Turns its own GameObject on or off through the IActivatable calls.
 */
using UnityEngine;

public class ActivatableView : MonoBehaviour, IActivatable
{
	public void Activate()
	{
		gameObject.SetActive(true);
	}

	public void Deactivate()
	{
		gameObject.SetActive(false);
	}
}
