/*
 * Keeps a quad scaled, placed and turned so it fills the view of a chosen perspective camera at
 * its current distance. Each frame, Update fetches the renderer's shared material and calls
 * UpdateScreenSize. That method computes the visible frustum height at the quad's distance and
 * takes a width from either the screen aspect or the texture aspect. It then writes scale,
 * position and rotation in that order.
 */
using UnityEngine;


public class DebugCameraQuad : MonoBehaviour
{
	public enum eType
	{
		FILL_STRETCH,
		FILL_MAINTAIN_ASPECT
	}
	
	/// <summary>
	/// This is the straight-line distance. SetPos re-places the quad along camera forward at this
	/// same distance, so the distance survives the move.
	/// </summary>
	private float CamDist
	{
		get
		{
			return (cam.transform.position - transform.position).magnitude;
		}
	}
	
	
	
	[SerializeField]
	private eType type;
	
	[SerializeField]
	private Camera cam;
	
	private MeshRenderer meshRenderer;
	
	
	private Material mat;
	
	
	
	private void Update()
	{
		meshRenderer = GetComponent<MeshRenderer>();
		mat = meshRenderer.sharedMaterial;
		
		UpdateScreenSize();
	}
	
	
	
	private void UpdateScreenSize()
	{
		float zAspect = GetAspect();
		float zCamDist = CamDist;
		
		// Frustum height at distance d is 2·d·tan(fov/2). A 60 degree field of view at d 10 gives
		// 2·10·tan(30°) ≈ 11.55 units, and a 16:9 aspect then gives a width of about 20.53.
		float zCamFOV = cam.fieldOfView / 2f;
		zCamFOV *= Mathf.Deg2Rad;
		
		float zHeight = zCamDist * Mathf.Tan(zCamFOV);
		zHeight *= 2f;
		
		float zWidth = zAspect * zHeight;
		
		SetSize(zWidth, zHeight);
		SetPos();
		SetOrientation();
	}
	
	
	private void SetPos()
	{
		Vector3 zCamPos = cam.transform.position;
		float zCamDist = CamDist;
		
		transform.position = (zCamPos + cam.transform.forward * zCamDist);
	}
	
	private void SetOrientation()
	{
		transform.rotation = cam.transform.rotation;
	}
	
	
	/// <summary>
	/// FILL_STRETCH matches the screen, so the quad covers the whole view whatever the texture.
	/// FILL_MAINTAIN_ASPECT uses the texture's width over height, so the picture keeps its
	/// proportions and fills the view's height.
	/// </summary>
	private float GetAspect()
	{
		float zAspect = 1f;
		
		switch(type)
		{
			case eType.FILL_STRETCH:
				zAspect = (float)Screen.width / (float)Screen.height;
				break;
			case eType.FILL_MAINTAIN_ASPECT:
				zAspect = GetTextureAspect();
				break;
		}
		
		return zAspect;
	}
	
	private void SetSize(float width, float height)
	{
		// z scale stays 1 because a quad is flat. x and y equal the computed world sizes only when
		// no parent is scaled.
		Vector3 zAdjustment = new Vector3(width, height, 1f);
		transform.localScale = zAdjustment;
	}
	
	/// <summary>
	/// Reads the main texture of the material fetched in Update, so Update must have run before
	/// this.
	/// </summary>
	private float GetTextureAspect()
	{
		Texture zTex = mat.mainTexture;
		
		float zAspect = (float)zTex.width / (float)zTex.height;
		
		return zAspect;
	}
}
