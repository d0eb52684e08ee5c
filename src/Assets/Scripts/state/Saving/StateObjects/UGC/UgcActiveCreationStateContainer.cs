/*
 * Holds at most one active creation, either a drawing or a writing. The public getters only read
 * it. The slot can be replaced only through the explicit IWritableUgcActiveCreationStateContainer
 * property, and that setter is the one place the slot changes after construction.
 */
using UnityEngine;
using Newtonsoft.Json;

[System.Serializable]
[JsonObject(MemberSerialization.OptIn)]
public class UgcActiveCreationStateContainer : SaveableState, IWritableUgcActiveCreationStateContainer 
{
    /// <summary>
    /// The declared type is abstract, so loading the right subclass back from JSON depends on type
    /// names being written, as DebugUGCStateJSONTool does with TypeNameHandling.Objects.
    /// </summary>
    [JsonProperty]
    private UgcActiveCreationState ugcActiveCreationState;

    public UgcActiveCreationStateContainer()
    {
        this.ugcActiveCreationState = null;
    }

    public bool HasActiveWritingUgcState
    {
        get
        {
            if(this.ugcActiveCreationState == null)
            {
                return false;
            }

            // `is` also matches any subclass, so the type checks below follow the runtime type of
            // the stored object.
            if(this.ugcActiveCreationState is UgcActiveWritingCreationState)
            {
                return true;
            }

            return false;
        }
    }

    public bool HasActivateDrawingUgcState
    {
        get
        {
            if(this.ugcActiveCreationState == null)
            {
                return false;
            }

            if(this.ugcActiveCreationState is UgcActiveDrawingCreationState)
            {
                return true;
            }

            return false;
        }
    }

    public bool HasActiveUgcState
    {
        get
        {
            if(this.ugcActiveCreationState == null)
            {
                return false;
            }

            return true;
        }
    }

    public UgcActiveCreationState UgcActiveCreationState
    {
        get
        {
            return this.ugcActiveCreationState;
        }
    }

    /// <summary>
    /// Hands back the same object, not a copy, so edits made through this view change the stored
    /// creation directly.
    /// </summary>
    IWritableUgcActiveCreationState IWritableUgcActiveCreationStateContainer.WritableUgcActiveCreationState
    {
        get
        {
            return this.ugcActiveCreationState;
        }
    }

    UgcActiveCreationState IWritableUgcActiveCreationStateContainer.UgcActiveCreationState
    {
        get
        {
            return this.ugcActiveCreationState;
        }
        set
        {
            this.ugcActiveCreationState = value;
        }
    }
}
