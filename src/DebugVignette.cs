/*
 * Pushes intensity into the material's _Intensity property whenever it differs from the last value
 * pushed, starting from 0 in Awake. It then copies the material's properties onto the draw call's
 * dynamic material.
 */
using UnityEngine;


public class DebugVignette : MonoBehaviour
{
	[SerializeField]
	public float intensity; // Manually edit on Editor
	
	private float prev;
	
	
	[SerializeField]
	private UITexture uiTexture;
	
	
	private void Awake()
	{
		SetMaterialIntensity(0f);
	}
	
	
	private void Update()
	{
		if(intensity != prev)
		{
			SetMaterialIntensity(intensity);
		}
	}
	
	
	private void SetMaterialIntensity(float zIntensity)
	{
		Material zMat = uiTexture.material;
		zMat.SetFloat("_Intensity", zIntensity);
		
		// Recording the pushed value stops Update from writing again until intensity changes.
		prev = zIntensity;
		
		UpdateDrawCall();
	}
	
	
	private void UpdateDrawCall()
	{
		// Update draw call since it is only updated if uitex is changed
		UIDrawCall zDrawCall = uiTexture.drawCall;
		if(zDrawCall!=null)
		{
			Material zDynamicMat = zDrawCall.dynamicMaterial;
			if(zDynamicMat!=null)
			{
				// The render queue is saved and restored around the copy, so the draw call keeps
				// its own queue.
				int _cachedRenderQueue = zDynamicMat.renderQueue;
				zDynamicMat.CopyPropertiesFromMaterial(uiTexture.material);
				zDynamicMat.renderQueue = _cachedRenderQueue;
			}
		}
	}
}
