/*
 * Turns drawing-screen requests into writes on the current drawing activity state and into calls
 * on the singleton drawing, panning, texture and webcam image components. Most methods first fetch
 * the writable drawing state through ObtainWritableReferenceToDrawingActivityState and then
 * dereference it, so they need a drawing activity to be current. Draw sets the drawing flag for
 * each stroke phase and records the colours used on first strokes, while Pan only forwards stroke
 * phases to the panning utility. PostLoad runs after a load and puts the saved background image
 * back on the canvas material.
 */
using UnityEngine;

public class DrawingActivityController
{
    public void SetPlayerDrawingCanvas()
    {
        IWritableDrawingActivityState drawingActivityState = ObtainWritableReferenceToDrawingActivityState();

        // Copies the canvas image from the webcam drawing material into the texture provider,
        // keyed by the canvas state's TextureId so the canvas state and the stored texture share
        // one ID.
        SingletonMonoBehaviour<DebugTextureProvider>.Instance.StoreBitmapTexture(SingletonMonoBehaviour<WebCamDrawingImage>.Instance.GetDrawingCanvasImageFromMaterial(), drawingActivityState.WritableDrawingCanvasState.TextureId, false);
    }

    public void SetPlayerDrawingCanvasAsPng()
    {
        IWritableDrawingActivityState drawingActivityState = ObtainWritableReferenceToDrawingActivityState();
        // Same as SetPlayerDrawingCanvas, but it goes through the provider's PNG store method.
        SingletonMonoBehaviour<DebugTextureProvider>.Instance.StoreBitmapTextureAsPng(SingletonMonoBehaviour<WebCamDrawingImage>.Instance.GetDrawingCanvasImageFromMaterial(), drawingActivityState.WritableDrawingCanvasState.TextureId, false);
    }

    public void ChangeColour(eDrawingColour zNewColour)
    {
        IWritableDrawingActivityState drawingActivityState = ObtainWritableReferenceToDrawingActivityState();
        // The tool state's colour setter writes the colour into every tool that has a colour
        // setting (brush and spray), so the chosen colour carries over when the tool changes.
        drawingActivityState.ToolState.CurrentColour = zNewColour;
    }

    public void ChangeTool(eDrawingToolType zNewToolType)
    {
        IWritableDrawingActivityState drawingActivityState = ObtainWritableReferenceToDrawingActivityState();
        drawingActivityState.ToolState.CurrentTool = zNewToolType;

        // PAN and NONE do not reapply the brush. Every other tool (brush, eraser, spray) calls
        // ApplyBrush so the drawing utility picks up that tool's stored size and colour.
        switch (zNewToolType)
        {
            case eDrawingToolType.PAN:
            case eDrawingToolType.NONE:
                //nothing needs doing
                break;
            default:
                SingletonMonoBehaviour<DrawingUtil>.Instance.ApplyBrush();
                break;
        }
    }

    public void ChangeColourPaletteType(eColourPaletteType zColourPaletteType)
    {
        IWritableDrawingActivityState drawingActivityState = ObtainWritableReferenceToDrawingActivityState();

        // NONE is rejected so the palette type keeps its last real value.
        if(zColourPaletteType == eColourPaletteType.NONE)
        {
            return;
        }

        drawingActivityState.ToolState.CurrentColourPaletteType = zColourPaletteType;
    }

    public void ChangeToolSize(eDrawingToolSize zNewSize)
    {
        IWritableDrawingActivityState drawingActivityState = ObtainWritableReferenceToDrawingActivityState();
        // The size setter writes only the current tool's size setting and asserts that one exists,
        // which PAN lacks. ApplyBrush then pushes the new size to the drawing utility.
        drawingActivityState.ToolState.CurrentToolSize = zNewSize;
        SingletonMonoBehaviour<DrawingUtil>.Instance.ApplyBrush();
    }

    public void UndoLastStroke()
    {
        SingletonMonoBehaviour<DrawingUtil>.Instance.Undo();
    }

    public void Draw(DrawingScreenDrawEventArgs.eStrokeType zType, Vector2 zPos)
    {
        IWritableDrawingActivityState drawingActivityState = ObtainWritableReferenceToDrawingActivityState();

        switch (zType)
        {
            case DrawingScreenDrawEventArgs.eStrokeType.FIRST:
                drawingActivityState.DrawingState = eDrawingState.DRAWING;
                SingletonMonoBehaviour<DrawingUtil>.Instance.HandleFirstStrokeDrawingInput(zPos);
                // Only BRUSH and SPRAY carry a colour setting. For ERASER, CurrentColour is null
                // and .Value would throw, so the check must come before the read. AddColourUsed
                // keeps each colour once.
                if (IsToolUsingColour(drawingActivityState.ToolState.CurrentTool))
                {
                    drawingActivityState.AddColourUsed(drawingActivityState.ToolState.CurrentColour.Value);
                }
                break;
            case DrawingScreenDrawEventArgs.eStrokeType.CONTINUED:
                drawingActivityState.DrawingState = eDrawingState.DRAWING;
                SingletonMonoBehaviour<DrawingUtil>.Instance.HandleContinuedStrokeDrawingInput(zPos, true);
                break;
            // Same as CONTINUED except that false is passed to the drawing utility.
            case DrawingScreenDrawEventArgs.eStrokeType.CONTINUED_OUT_OF_FRAME:
                drawingActivityState.DrawingState = eDrawingState.DRAWING;
                SingletonMonoBehaviour<DrawingUtil>.Instance.HandleContinuedStrokeDrawingInput(zPos, false);
                break;
            case DrawingScreenDrawEventArgs.eStrokeType.END:
                // The end of a stroke is the only place the state returns to NOT_DRAWING.
                drawingActivityState.DrawingState = eDrawingState.NOT_DRAWING;
                SingletonMonoBehaviour<DrawingUtil>.Instance.HandleEndStrokeDrawingInput();
                break;
        }
    }

    /// <summary>
    /// Must match the tools that DrawingActivityToolState.CreateAllToolSettings gives a colour
    /// setting. Otherwise Draw would read a null colour or skip recording a real one.
    /// </summary>
    private bool IsToolUsingColour(eDrawingToolType zToolType)
    {
        switch(zToolType)
        {
            case eDrawingToolType.BRUSH:
            case eDrawingToolType.SPRAY:
                return true;
            default:
                return false;
        }
    }

    public void Pan(DrawingScreenDrawEventArgs.eStrokeType zType, Vector2 zPos)
    {
        // END and any other stroke type are ignored here, and panning writes no activity state.
        switch (zType)
        {
            case DrawingScreenDrawEventArgs.eStrokeType.FIRST:
                SingletonMonoBehaviour<PanningUtil>.Instance.HandleFirstStrokePanningInput(zPos);
                break;
            case DrawingScreenDrawEventArgs.eStrokeType.CONTINUED:
            case DrawingScreenDrawEventArgs.eStrokeType.CONTINUED_OUT_OF_FRAME: //treated as the same
                SingletonMonoBehaviour<PanningUtil>.Instance.HandleContinuedStrokePanningInput(zPos);
                break;
        }
    }

    public void Clear()
    {
        SingletonMonoBehaviour<DrawingUtil>.Instance.Clear();
    }

    public void SetCompleteDrawing(string zDrawingId)
    {
        // The `as` cast gives null when the current screen is not a drawing screen state, so this
        // must only run while the drawing screen is shown.
        IWritableDrawingScreenState drawingScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as IWritableDrawingScreenState;
        drawingScreenState.SetCompletedTextureId(zDrawingId);
    }

    /// <summary>
    /// Called to restore the drawing activity screen image to the serialised background image
    /// </summary>
    public void PostLoad()
    {
        ActivityState activityState = SingletonMonoBehaviour<StateManager>.Instance.AppState.ActivityStateContainer.ActivityState;

        // With no activity loaded there is nothing to restore. Only a DRAWING activity restores
        // the image.
        if (activityState == null)
        {
            return;
        }

        eActivityType type = activityState.ActivityType;

        switch (type)
        {
            case eActivityType.DRAWING:
                AppImageContainerState appImageContainerState = SingletonMonoBehaviour<StateManager>.Instance.AppState.AppImageContainerState;
                // Reads the background texture through the saved ImageState, keyed by the
                // background TextureId that AppImageContainerController.SetBackgroundImage
                // recorded.
                Texture2D drawingBackgroundImage = appImageContainerState.DrawingBackgroundImage.Texture.Texture2D;
                SingletonMonoBehaviour<WebCamDrawingImage>.Instance.SetDrawingImageToMaterial(drawingBackgroundImage);
                break;
        }
    }

    private IWritableDrawingActivityState ObtainWritableReferenceToDrawingActivityState()
    {
        IWritableActivityState writableActivityState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritableActivityStateContainer.WritableActivityState;
        // Returns null both when no activity is set and when the current activity is not a drawing
        // one. Callers here do not tell the two cases apart.
        if (writableActivityState != null && writableActivityState is IWritableDrawingActivityState)
        {
            return writableActivityState as IWritableDrawingActivityState;
        }
        else
        {
            return null;
        }
    }
}
