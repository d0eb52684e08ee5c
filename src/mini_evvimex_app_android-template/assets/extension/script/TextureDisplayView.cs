/*
 * Shows a texture by id on a UITexture, reloading only when the id changes.
 */
using UnityEngine;

public class TextureDisplayView : MonoBehaviour
{
    [SerializeField] private UITexture uiTexture;
    private string displayedTextureId;
    public string DisplayedTextureId{ get { return displayedTextureId; } }

    public void RefreshView( string zTextureId ) 
    {
        if ( displayedTextureId != zTextureId )
        {
            DisplayTexture( zTextureId );
        }
    }

    private void DisplayTexture(string zTextureId)
    {
        if (SingletonMonoBehaviour<DebugTextureProvider>.Instance.HasTexture(zTextureId))
        {
            TextureHolder holder = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(zTextureId);
            if (holder != null)
            {
                uiTexture.mainTexture = holder.Texture2D;
                // The id is recorded only after a texture is shown, so a refresh with an id that
                // was not yet loaded tries again on the next call.
                displayedTextureId = zTextureId;
            }
        }
    }
}
