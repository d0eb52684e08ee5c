/*
 * Shows a player's name and card and photo textures on a flickable card. Each texture goes to
 * whichever of its material and UI texture are assigned, and any unassigned target is skipped.
 * MarkAsChanged flags each UI texture so it is redrawn with the new texture.
 */
using UnityEngine;

public class FlickablePlayerProfileCardView : FlickableObjectView
{
    [SerializeField]
    private Material photoMaterial;

    [SerializeField]
    private Material cardMaterial;

    [SerializeField]
    private UITexture photoUITexture;

    [SerializeField]
    private UITexture cardUITexture;

    [SerializeField]
    private UILabel nameLabel;

    public void SetPlayerName(string zName)
    {
        nameLabel.text = zName;
    }

    public void SetPlayerImages(Texture zCardTexture, Texture zPhotoTexture)
    {
        if(cardMaterial != null)
            cardMaterial.mainTexture = zCardTexture;

        if(cardUITexture != null)
        {
            cardUITexture.mainTexture = zCardTexture;
            cardUITexture.MarkAsChanged();
        }

        if(photoMaterial != null)
            photoMaterial.mainTexture = zPhotoTexture;

        if(photoUITexture != null)
        {
            photoUITexture.mainTexture = zPhotoTexture;
            photoUITexture.MarkAsChanged();
        }
    }

    /// <summary>
    /// Passing null for both textures empties every assigned material and UI texture.
    /// </summary>
    public void ClearPlayerImages()
    {
        SetPlayerImages(null, null);
    }
}
