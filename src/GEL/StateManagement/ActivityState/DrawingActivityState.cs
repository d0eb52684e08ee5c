/*
 * State of one drawing activity: the tool settings, the canvas image (given a fresh GUID texture
 * ID per instance), whether a stroke is in progress, and the distinct colours used. Only toolState
 * is opted into JSON. After a load the other fields keep whatever the constructor gives them, for
 * example a new canvas ID and an empty colour list. Public members only read; changes go through
 * the explicit IWritableDrawingActivityState members that DrawingActivityController uses.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

[JsonObject(MemberSerialization.OptIn)]
public class DrawingActivityState : ActivityState, IWritableDrawingActivityState,
   ISerializationCallbackReceiver
{
    [JsonProperty]
    private DrawingActivityToolState toolState;
    //Of these three, only the ToolState should be serialized. Handle the others manually.
    private ImageState drawingCanvasState;
    private eDrawingState drawingState;


    /// <summary>
    /// Filled by AddColourUsed from Draw on first strokes, in first-use order and without
    /// duplicates.
    /// </summary>
    private List<eDrawingColour> coloursUsed;

    public DrawingActivityState() : base(eActivityType.DRAWING)
    {
        toolState = new DrawingActivityToolState();
        drawingState = eDrawingState.NOT_DRAWING;
        drawingCanvasState = new ImageState(Guid.NewGuid().ToString());
        coloursUsed = new List<eDrawingColour>();
    }

    public DrawingActivityToolState ToolState
    {
        get { return toolState; }
    }

    public ImageState DrawingCanvasState
    {
        get { return drawingCanvasState; }
    }

    public eDrawingState DrawingState
    {
        get { return drawingState; }
    }

    public List<eDrawingColour> ColoursUsed
    {
        get { return coloursUsed; }
    }

    // These properties need to not be visible when working as a simple SaveableState. Therefore
    // they are made explicit.
    IWritableDrawingActivityToolState IWritableDrawingActivityState.ToolState
    {
        get { return toolState; }
        // Any non-DrawingActivityToolState value is stored as null.
        set { toolState = value as DrawingActivityToolState; }
    }

    IWritableImageState IWritableDrawingActivityState.WritableDrawingCanvasState
    {
        get { return drawingCanvasState; }
        set { drawingCanvasState = value as ImageState; }
    }

    eDrawingState IWritableDrawingActivityState.DrawingState
    {
        get { return drawingState; }
        // Set by DrawingActivityController.Draw: DRAWING on first and continued strokes,
        // NOT_DRAWING on END.
        set { drawingState = value; }
    }



    void IWritableDrawingActivityState.AddColourUsed(eDrawingColour zColour)
    {
        // Deduplicates. A red brush stroke followed by a red spray stroke leaves a single RED
        // entry.
        if (!coloursUsed.Exists(x => x == zColour))
        {
            coloursUsed.Add(zColour);
        }
    }

    public void OnBeforeSerialize()
    {

    }

    public void OnAfterDeserialize()
    {

    }
}
