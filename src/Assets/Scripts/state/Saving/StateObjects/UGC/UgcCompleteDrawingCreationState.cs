/*
 * A finished drawing. The base constructor sets the UGC and challenge ids, stamps LastModified
 * with the current time, zeroes the party-game count and fixes the type to DRAWING.
 * DebugUGCStateJSONTool uses DrawingId to write the image files and to drop creations whose
 * texture is gone.
 */
using UnityEngine;
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class UgcCompleteDrawingCreationState : UgcCompleteCreationState, IWritableUgcCompleteDrawingCreationState
{
    /// <summary>
    /// Because the base stamps UGCDateTime.Now here, a newly built creation counts as new in
    /// UgcHelper until the picker is opened again.
    /// </summary>
    public UgcCompleteDrawingCreationState(string zUGCId, string zChallengeId, string zDrawingId) : base(zUGCId, zChallengeId, eUgcChallengeType.DRAWING)
    {
        this.drawingId = zDrawingId;
    }

    //Should be able to be automatically deserialized
    public UgcCompleteDrawingCreationState() {}

    //Stored in a RenderTexture wrapper, and eventually disk
    [JsonProperty]
    private string drawingId;
    public string DrawingId { get { return this.drawingId; } }
    string IWritableUgcCompleteDrawingCreationState.DrawingId
    {
        get
        {
            return this.drawingId;
        }
        set
        {
            this.drawingId = value;
        }
    }
}
