/*
 * Shows the material for the current camera effect on a mesh renderer and on UI textures, fetching
 * it from CameraFeedMaterialManager only when the effect changes. Each refresh also copies every
 * UI texture's material properties into its draw call's dynamic material.
 */
using UnityEngine;

public class CameraFeedDisplayView : MonoBehaviour {
    
    [SerializeField] 
    MeshRenderer meshRenderer;

    [SerializeField] 
    UITexture[] uiTextures;

    /// <summary>
    /// Holds the effect last applied. Null forces the first refresh to apply a material.
    /// </summary>
    eCameraEffect? displayedCameraEffect;

    public void RefreshView(eCameraEffect zCameraEffect)
    {
        if (displayedCameraEffect.HasValue == false || displayedCameraEffect.Value != zCameraEffect)
        {
            DisplayCameraEffect(zCameraEffect);
        }

        for (int i = 0; i < uiTextures.Length; i += 1)
        {
            if(uiTextures[i].material == null)
            {
                continue;
            }

            if(uiTextures[i].drawCall == null)
            {
                continue;
            }

            Material dynamicMaterial = uiTextures[i].drawCall.dynamicMaterial;

            if(dynamicMaterial == null)
            {
                continue;
            }

            // renderQueue is saved and restored so the property copy does not change the draw
            // call's draw order.
            int renderQueue = dynamicMaterial.renderQueue;
            dynamicMaterial.CopyPropertiesFromMaterial(uiTextures[i].material);
            dynamicMaterial.renderQueue = renderQueue;
        }
    }

    void DisplayCameraEffect(eCameraEffect zCameraEffect)
    {
        Material newMaterial = FindMaterialForCameraEffect(zCameraEffect);
        ApplyMaterial(newMaterial);

        // This is recorded after the material is applied, so an unchanged effect skips the manager
        // lookup on the next frame.
        displayedCameraEffect = zCameraEffect;
    }

    void ApplyMaterial(Material zMaterial)
    {
        if (meshRenderer != null)
        {
            meshRenderer.material = zMaterial;
        }

        foreach (var uiTexture in uiTextures)
        {
            if (uiTexture != null)
            {
                uiTexture.material = zMaterial;
            }
        }
    }

    Material FindMaterialForCameraEffect(eCameraEffect zCameraEffect)
    {
        return SingletonMonoBehaviour<CameraFeedMaterialManager>.Instance.GetMaterial(zCameraEffect);
    }
}
