/*
 * Shows a drawing on a flickable object by copying a UI texture's texture onto the drawing
 * material. It also switches input between two colliders, so that exactly one of the flick and
 * canvas colliders is enabled.
 */
using UnityEngine;

public class FlickableDrawingView : FlickableObjectView
{
    [SerializeField]
    private Material drawingMaterial;

    [SerializeField]
    private Collider flickCollider;

    [SerializeField]
    private Collider canvasCollider;

    public void SetImage(UITexture zTexture)
    {
        drawingMaterial.mainTexture = zTexture.mainTexture;
    }

    public void DisableFlickInteraction()
    {
        canvasCollider.enabled = true;
        flickCollider.enabled = false;
    }

    public void EnableFlickInteraction()
    {
        flickCollider.enabled = true;
        canvasCollider.enabled = false;
    }
}
