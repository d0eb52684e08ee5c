using UnityEngine;
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class UgcShelvedDrawingCreationState : UgcShelvedCreationState, IWritableUgcShelvedDrawingCreationState
{
    /// <summary>
    /// Fixed to DRAWING and never saved.
    /// </summary>
    public override eUgcChallengeType ChallengeType { get { return eUgcChallengeType.DRAWING; } }

    public UgcShelvedDrawingCreationState(string zUgcID, string zChallengeID) : base(zUgcID, zChallengeID)
    {
        // Both image states start as objects, not null, so their TextureId can be read at once, as
        // ScrubBrokenUgc does.
        this.backgroundImageState = new ImageState();
        this.foregroundImageState = new ImageState();
    }

    //Stored in the DrawingTexture, as background and foreground frames
    //Initially backgroundGUID == foregroundGUID, but over time it may be either:
    //Parent's drawing is fixed, child's drawings change
    //Or parents selects a new drawing, child can pick either the old or new drawing
    [JsonProperty]
    private ImageState backgroundImageState;
    /// <summary>
    /// Read-only here. The writable interface can replace it, including with null.
    /// </summary>
    public ImageState BackgroundImageState { get { return this.backgroundImageState; } }
    ImageState IWritableUgcShelvedDrawingCreationState.BackgroundImageState
    {
        get
        {
            return this.backgroundImageState;
        }
        set
        {
            this.backgroundImageState = value;
        }
    }

    [JsonProperty]
    private ImageState foregroundImageState;
    public ImageState ForegroundImageState { get { return this.foregroundImageState; } }
    ImageState IWritableUgcShelvedDrawingCreationState.ForegroundImageState
    {
        get
        {
            return this.foregroundImageState;
        }
        set
        {
            this.foregroundImageState = value;
        }
    }
}
