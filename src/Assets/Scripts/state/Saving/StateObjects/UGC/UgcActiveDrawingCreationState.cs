/*
 * An in-progress drawing: ChallengeType is fixed to DRAWING, and a drawing id is added to the
 * shared base fields. ShouldCreationBeShelved reads its Stage.
 */
using UnityEngine;
using Newtonsoft.Json;

[System.Serializable]
[JsonObject(MemberSerialization.OptIn)]
public class UgcActiveDrawingCreationState : UgcActiveCreationState, IWritableUgcActiveDrawingCreationState
{
    public override eUgcChallengeType ChallengeType { get { return eUgcChallengeType.DRAWING; } }

    //Stored in texture provider, and disk
    [JsonProperty]
    private string drawingId;
    public string DrawingId { get { return this.drawingId; } }
    /// <summary>
    /// The public DrawingId is read only; this explicit interface setter is the only way to change
    /// the id.
    /// </summary>
    string IWritableUgcActiveDrawingCreationState.DrawingId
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
