/*
 * Keeps the IDs of the drawing background, foreground and outgoing portrait in the writable app
 * image state in step with textures held by DebugTextureProvider and shown by the drawing
 * components. Setting a background or foreground removes the old texture when the ID changes,
 * records the new ID, then fetches the texture and pushes it to the webcam drawing material or to
 * the drawing utility. For drawing activities, PreSerialisation writes the live foreground texture
 * into the provider before state is saved, and PostLoad pushes the saved foreground back and
 * requests the background texture.
 */
using System;
using UnityEngine;


public class AppImageContainerController
{
    public void SetBackgroundImage(string zTextureId)
    {
        IWritableAppImageContainerState appImageState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritableAppImageContainerState;

        // Remove previous BG pic if it exists
        if (appImageState.DrawingBackgroundImage.TextureId != zTextureId)
        {
            // Removal happens only when the ID differs. Setting the same ID again would otherwise
            // delete the very texture fetched a few lines below.
            SingletonMonoBehaviour<DebugTextureProvider>.Instance.RemoveTexture(appImageState.DrawingBackgroundImage.TextureId, true);
        }

        appImageState.DrawingBackgroundImage.TextureId = zTextureId;

        // The background is fetched through GuaranteedGetTexture, while the foreground uses the
        // Texture2D property.
        Texture2D tex = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(zTextureId).GuaranteedGetTexture();
        SingletonMonoBehaviour<WebCamDrawingImage>.Instance.SetDrawingImageToMaterial(tex);
    }

    public void SetOutgoingPlayerPortrait(string zTextureId)
    {
        IWritableAppImageContainerState appImageState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritableAppImageContainerState;
        // don't need to alter the texture in any way, just its ID
        appImageState.OutgoingPlayerPortrait.TextureId = zTextureId;
    }


    public void SetForegroundImage(string zTextureId)
    {
        IWritableAppImageContainerState appImageState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritableAppImageContainerState;
        
        // Remove previous fg pic if it exists
        if (appImageState.DrawingForegroundImage.TextureId != zTextureId)
        {
            SingletonMonoBehaviour<DebugTextureProvider>.Instance.RemoveTexture(appImageState.DrawingForegroundImage.TextureId, true);
        }

        // The ID is stored before the fetch, so the state refers to the new foreground even before
        // DrawingUtil shows it.
        appImageState.DrawingForegroundImage.TextureId = zTextureId;

        Texture2D tex = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(zTextureId).Texture2D;
        SingletonMonoBehaviour<DrawingUtil>.Instance.SetForegroundTex(tex);
    }

    public void ClearForegroundImage()
    {
        //Clear it from the image state
        IWritableAppImageContainerState appImageState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritableAppImageContainerState;
        SingletonMonoBehaviour<DebugTextureProvider>.Instance.RemoveTexture(appImageState.DrawingForegroundImage.TextureId, true);
        // A fresh GUID gives the next saved foreground a new ID, apart from the one just removed.
        String newTextureId = Guid.NewGuid().ToString();
        appImageState.DrawingForegroundImage.TextureId = newTextureId;

        //Make the fg invisible again...
        SingletonMonoBehaviour<DrawQuadColourSetter>.Instance.ClearFg();
    }



    public void PreSerialisation()
    {
        // Returns early when no activity exists. Only DRAWING has a foreground to save.
        ActivityState activityState = SingletonMonoBehaviour<StateManager>.Instance.AppState.ActivityStateContainer.ActivityState;

        if (activityState == null)
        {
            return;
        }

        eActivityType type = activityState.ActivityType;

        switch (type)
        {
            case eActivityType.DRAWING:
                SaveForegroundImage();
                break;
        }
    }

    /// <summary>
    /// Called to restore the drawing activity foreground image after loading
    /// </summary>
    public void PostLoad()
    {
        // On loading, set the foreground pic back to the saved one
        ActivityState activityState = SingletonMonoBehaviour<StateManager>.Instance.AppState.ActivityStateContainer.ActivityState;

        if (activityState == null)
        {
            return;
        }

        eActivityType type = activityState.ActivityType;

        switch (type)
        {
            case eActivityType.DRAWING:
                AppImageContainerState appImageContainerState = SingletonMonoBehaviour<StateManager>.Instance.AppState.AppImageContainerState;
                // Reads the texture saved by SaveForegroundImage under the foreground ID that the
                // loaded state holds.
                Texture2D drawingForegroundImage = appImageContainerState.DrawingForegroundImage.Texture.Texture2D;
                SingletonMonoBehaviour<DrawingUtil>.Instance.SetForegroundTex(drawingForegroundImage);

                // Likewise the background file
                SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(appImageContainerState.DrawingBackgroundImage.TextureId);
                break;
        }
    }


    public void SaveForegroundImage()
    {
        // The foreground ID comes from state, and the pixels come from the draw quad's live
        // foreground texture. SaveRawImage joins the two under that ID.
        string textureId = StateManager.Instance.AppState.AppImageContainerState.DrawingForegroundImage.TextureId;
        Texture2D fgTex = SingletonMonoBehaviour<DrawQuadColourSetter>.Instance.GetForegroundTex();
        SingletonMonoBehaviour<DebugTextureProvider>.Instance.SaveRawImage(textureId, fgTex);
    }
}
