/*
 * Applies the material held in CameraFXTestFeedView.webCamMaterial to a mesh renderer and a set of
 * UI textures whenever RefreshView is called, so the pane shows whatever effect that view last
 * selected.
 */
using UnityEngine;

public class CameraFXTestDisplayPane : MonoBehaviour
{
    [SerializeField]
    MeshRenderer meshRenderer;

    [SerializeField] 
    UITexture[] uiTextures;

    public CameraFXTestDisplayPane()
    {
    }

    public void RefreshView()
    {
        Material newMaterial = FindMaterialForCameraEffect();
        ApplyMaterial(newMaterial);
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
                // Where a UI texture has a live draw call, its dynamic material is updated in
                // place. renderQueue is saved and restored so the property copy does not change
                // draw order.
                if (uiTexture.drawCall != null)
                {
                    if (uiTexture.drawCall.dynamicMaterial != null)
                    {
                        int renderQueue = uiTexture.drawCall.dynamicMaterial.renderQueue;
                        uiTexture.drawCall.dynamicMaterial.CopyPropertiesFromMaterial(zMaterial);
                        uiTexture.drawCall.dynamicMaterial.renderQueue = renderQueue;
                    }
                }
            }
        }
    }

    Material FindMaterialForCameraEffect()
    {
        return CameraFXTestFeedView.webCamMaterial;
    }
}
