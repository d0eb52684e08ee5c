/*
 * Keeps at most one shelved drawing and one shelved writing, each in its own slot, with null
 * meaning none. The Has properties are plain null checks, and the typed lookups pick a slot by
 * challenge type. Slots change only through the writable interface, which DebugUGCStateJSONTool
 * uses to clear entries whose challenge or textures are missing and to copy them when debug
 * entries are removed.
 */
using UnityEngine;
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class UgcShelvedCreationStateContainer : SaveableState, IWritableUgcShelvedCreationStateContainer
{
    /// <summary>
    /// Assigning a slot replaces whatever was shelved there before; only one creation of each type
    /// can be kept.
    /// </summary>
    [JsonProperty]
    private UgcShelvedDrawingCreationState shelvedDrawingCreation;
    [JsonProperty]
    private UgcShelvedWritingCreationState shelvedWritingCreation;

    public UgcShelvedDrawingCreationState ShelvedDrawingCreation
    {
        get
        {
            return this.shelvedDrawingCreation;
        }
    }

    public UgcShelvedWritingCreationState ShelvedWritingCreation
    {
        get
        {
            return this.shelvedWritingCreation;
        }
    }

    UgcShelvedDrawingCreationState IWritableUgcShelvedCreationStateContainer.ShelvedDrawingCreation
    {
        get
        {
            return this.shelvedDrawingCreation;
        }
        set
        {
            this.shelvedDrawingCreation = value;
        }
    }

    UgcShelvedWritingCreationState IWritableUgcShelvedCreationStateContainer.ShelvedWritingCreation
    {
        get
        {
            return this.shelvedWritingCreation;
        }
        set
        {
            this.shelvedWritingCreation = value;
        }
    }


    /// <summary>
    /// True when either slot is filled, for example a shelved writing with no shelved drawing.
    /// </summary>
    public bool HasAShelvedCreation
    {
        get
        {
            return this.HasAShelvedDrawingCreation || this.HasAShelvedWritingCreation;
        }
    }

    public bool HasAShelvedDrawingCreation
    {
        get
        {
            return (this.shelvedDrawingCreation != null);
        }
    }

    public bool HasAShelvedWritingCreation
    {
        get
        {
            return (this.shelvedWritingCreation != null);
        }
    }

    /// <summary>
    /// For a type other than drawing or writing, this logs through LogUnhandledError and returns
    /// false.
    /// </summary>
    public bool HasAShelvedCreationOfType(eUgcChallengeType zChallengeType)
    {
        switch(zChallengeType)
        {
            case eUgcChallengeType.DRAWING:
                return this.HasAShelvedDrawingCreation;
            case eUgcChallengeType.WRITING:
                return this.HasAShelvedWritingCreation;
        }

        zChallengeType.LogUnhandledError();
        return false;
    }

    /// <summary>
    /// Returns the slot even when it is empty, so asking for DRAWING with no shelved drawing gives
    /// null without logging; only an unknown type is logged.
    /// </summary>
    public UgcShelvedCreationState GetShelvedCreationOfType(eUgcChallengeType zChallengeType)
    {
        switch(zChallengeType)
        {
            case eUgcChallengeType.DRAWING:
                return this.shelvedDrawingCreation;
            case eUgcChallengeType.WRITING:
                return this.shelvedWritingCreation;
        }

        zChallengeType.LogUnhandledError();
        return null;
    }
}
