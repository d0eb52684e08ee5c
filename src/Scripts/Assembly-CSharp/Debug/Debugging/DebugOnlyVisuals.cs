/*
 * Keeps its GameObject hidden by deactivating it on Awake and again whenever it is enabled.
 */
using UnityEngine;

public class DebugOnlyVisuals : MonoBehaviour
{

	void OnEnable()
	{
		gameObject.EnsureActive(false);
	}
	
	void Awake ()
	{
		gameObject.EnsureActive(false);
	}
}
