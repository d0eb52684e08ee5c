using UnityEngine;

/// <summary>
/// Script to cause a mesh to rotate at a static speed.
/// </summary>
public class DebugRotate :  MonoBehaviour
{

	[SerializeField]
	private float	rotspeed;			// degrees per frame
	
	private Quaternion rot;


	void Start()
	{
		// Computed once in Start and applied every frame, so the speed depends on frame rate.
		rot = Quaternion.AngleAxis( rotspeed, Vector3.forward );

	}

	void Update ()
	{
		transform.localRotation = rot * transform.localRotation;


	}
}
