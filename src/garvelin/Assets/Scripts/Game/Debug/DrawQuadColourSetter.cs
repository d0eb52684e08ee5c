/*
 * Manages a painting surface built from render textures and a three-slot ring of undo snapshots.
 * mat draws with the brush or eraser shader and reads toTex as _OtherTex, and bakeMaterial
 * displays toTex. SetTex copies fromTex into toTex after clearing paintTex. SaveSnapshot copies
 * toTex into the next undo slot and UndoForegroundTex copies the latest one back, while ClearFg
 * and SetForegroundTex wipe the history. Most steps set RenderTexture.active first, because
 * GL.Clear and ReadPixels act on the active target.
 */
using System.Collections.Generic;
using UnityEngine;

public class DrawQuadColourSetter : SingletonMonoBehaviour<DrawQuadColourSetter>
{
    /// <summary>
    /// MIN_UNDO_ID and MAX_UNDO_ID are the first and last slot indices of undoRenderTexCollection.
    /// MAX_AMOUNT_OF_UNDO caps the count of restorable snapshots at the number of slots.
    /// </summary>
    private const int MAX_AMOUNT_OF_UNDO = 3;
    private const int MIN_UNDO_ID = 0;
    private const int MAX_UNDO_ID = 2;

    public Material mat;
    public RenderTexture fromTex;
    public RenderTexture toTex;
    public Material bakeMaterial;
    public RenderTexture paintTex;
    public QuadStack quadStack;
    public Shader brushShader;
    public Shader eraserShader;

    private int undoLevelsAvailable;
    /// <summary>
    /// Slot holding the most recent snapshot. Saves move it down through 2, 1, 0 and wrap, and
    /// undos move it back up.
    /// </summary>
    private int newestUndoTextureId;

    [SerializeField]
    private List<RenderTexture> undoRenderTexCollection = new List<RenderTexture>(MAX_AMOUNT_OF_UNDO);

    public int UndoLevelsAvailable
    {
        get
        {
            return undoLevelsAvailable;
        }
    }

    void Awake()
    {
        // Both materials are pointed at toTex here, so later blits into toTex show up without
        // rebinding.
        bakeMaterial.mainTexture = toTex;
        RenderTexture.active = fromTex;
        ClearFg();
        mat.shader = brushShader;
        mat.SetTexture("_OtherTex", toTex);
    }

    public void SetShaderToEraser()
    {
        mat.shader = eraserShader;
    }

    public void SetShaderToBrush()
    {
        mat.shader = brushShader;
    }

    public void SetColour(Color zColour)
    {
        mat.SetColor("_Color", zColour);
    }

    public void ClearFg()
    {
        RenderTexture.active = fromTex;
        GL.Clear(false, true, Color.clear);

        RenderTexture.active = paintTex;
        GL.Clear(false, true, Color.clear);

        RenderTexture.active = toTex;
        GL.Clear(false, true, Color.clear);

        ClearUndo();
    }

    public void SetTex()
    {
        RenderTexture.active = paintTex;
        GL.Clear(false, true, Color.clear);

        RenderTexture.active = fromTex;

        toTex.DiscardContents();
        Graphics.Blit(fromTex, toTex);
    }

    public void SaveSnapshot()
    {
        BlitSaveToUndoTexture();
    }

    public void UndoForegroundTex()
    {
        toTex.DiscardContents();

        UndoRenderTexture();

        quadStack.Clear(false);
    }

    public void SetForegroundTex(Texture2D zTex)
    {
        toTex.DiscardContents();
        // Dropping the history means a later undo cannot bring back pixels from before the new
        // texture.
        ClearUndo();
        RenderTexture.active = toTex;
        Graphics.Blit(zTex, toTex);
    }

    public Texture2D GetForegroundTex()
    {
        // ReadPixels copies from the active render texture, so toTex must be made active first. A
        // new Texture2D is allocated on each call.
        RenderTexture.active = toTex;
        Texture2D lTex = TextureHelper.CreateTexture2DWithDefaultSettings(toTex.width, toTex.height, TextureFormat.ARGB32, false, false);
        lTex.ReadPixels(new Rect(0, 0, lTex.width, lTex.height), 0, 0);
        lTex.Apply();
        return lTex;
    }

    private void ClearUndo() 
    {
        SetUndoLevelsAvailable(0);
        DiscardUndoTexContentsCollection();        
    }

    private void BlitSaveToUndoTexture()
    {
        IncreaseUndoLevelsAvailable();
        // Example: with newestUndoTextureId at 0, successive saves write slot 2, then 1, then 0,
        // then 2 again. After three saves each write overwrites the oldest snapshot, matching the
        // count capped at three.
        int lOldestUndoTextureId = GetOldestUndoTextureId();
        RenderTexture lOldestUndoTex = GetUndoRenderTextureAtIndex(lOldestUndoTextureId);
        DiscardAndBlitUndoTex(lOldestUndoTex); 
        SetNewestUndoTextureId(lOldestUndoTextureId);
    }

    private int GetOldestUndoTextureId()
    {
        return RestrictOldestUndoTextureId();
    }

    private int RestrictOldestUndoTextureId()
    {
        int lOldestUndoTextureId = newestUndoTextureId - 1;

        if (lOldestUndoTextureId < MIN_UNDO_ID) 
        {
            lOldestUndoTextureId = MAX_UNDO_ID;
        }

        return lOldestUndoTextureId;
    }

    private void DiscardAndBlitUndoTex(RenderTexture zUndoTex) 
    {
        RenderTexture.active = toTex;
        DiscardUndoTexContents(zUndoTex);
        Blit(toTex, zUndoTex);     
    }

    private void UndoRenderTexture()
    {
        // Restores slot newestUndoTextureId into toTex, then steps the index up to reverse the
        // last save's step down. Example: saves into slots 2 and 1 leave it at 1. Undo restores 1
        // and moves to 2, and the next undo restores 2 and wraps to 0.
        DecreaseUndoLevelsAvailable();
        RenderTexture lUndoTex = GetUndoRenderTextureAtIndex(newestUndoTextureId);
        BlitToTex(lUndoTex);
        IncreaseNewestUndoTextureId(); 
    }

    private RenderTexture GetUndoRenderTextureAtIndex(int zIndex)
    {
        return undoRenderTexCollection[zIndex];
    }

    private void BlitToTex(RenderTexture zTex)
    {
        RenderTexture.active = zTex;
        Blit(zTex, toTex);
        DiscardUndoTexContents(zTex); 
    }

    private void IncreaseNewestUndoTextureId()
    {
        int lNewestUndoTextureId = newestUndoTextureId;
        lNewestUndoTextureId++;
        lNewestUndoTextureId = RestrictNewestUndoTextureId(lNewestUndoTextureId);
        SetNewestUndoTextureId(lNewestUndoTextureId);
    }

    private int RestrictNewestUndoTextureId(int zNewestUndoTextureId)
    {
        if (zNewestUndoTextureId > MAX_UNDO_ID)
        {
            zNewestUndoTextureId = MIN_UNDO_ID;
        }

        return zNewestUndoTextureId;
    }

    private void SetNewestUndoTextureId(int zNewest)
    {
        newestUndoTextureId = zNewest;
    }

    private void IncreaseUndoLevelsAvailable()
    {
        // The count stops at three while saves keep cycling through the slots, so a fourth save
        // replaces a snapshot rather than adding one.
        if (undoLevelsAvailable < MAX_AMOUNT_OF_UNDO) 
        {
            undoLevelsAvailable++;
        }

        SetUndoLevelsAvailable(undoLevelsAvailable);
    }

    private void DecreaseUndoLevelsAvailable()
    {
        undoLevelsAvailable--;
        SetUndoLevelsAvailable(undoLevelsAvailable);
    }

    private void SetUndoLevelsAvailable(int zUndoLevelsAvailable)
    {
        undoLevelsAvailable = zUndoLevelsAvailable;
    }

    private void DiscardUndoTexContentsCollection()
    {
        foreach (RenderTexture lUndoTex in undoRenderTexCollection)
        {
            DiscardUndoTexContents(lUndoTex);
        }
    }

    private void DiscardUndoTexContents(RenderTexture zUndoTex)
    {
        zUndoTex.DiscardContents();
    }

    private void Blit(RenderTexture zSource, RenderTexture zDestination)
    {
        Graphics.Blit(zSource, zDestination);
    }
}
