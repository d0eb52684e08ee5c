/*
 * Shows one photo texture on a flickable polaroid. It writes to the material and to the UI texture
 * when each is assigned, and passing null clears both.
 */
using UnityEngine;

public class FlickablePolaroidView : FlickableObjectView
{
    [SerializeField]
    private Material photoMaterial;

    [SerializeField]
    private UITexture photoUITexture;

    public void SetImage(Texture zPhotoTexture)
    {
        if(photoMaterial != null)
            photoMaterial.mainTexture = zPhotoTexture;

        if(photoUITexture != null)
        {
            photoUITexture.mainTexture = zPhotoTexture;
            photoUITexture.MarkAsChanged();
        }
    }

    public void ClearImage()
    {
        SetImage(null);
    }
}
