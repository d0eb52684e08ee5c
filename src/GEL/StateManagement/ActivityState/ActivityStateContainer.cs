using System;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// This holds a single ActivityState to maintain polymorphism when serialising the state.
/// </summary>
[System.Serializable]
[JsonObject(MemberSerialization.OptIn)]
public class ActivityStateContainer : SaveableState, IWritableActivityStateContainer
{
    [JsonProperty]
    private ActivityState activityState;
    //This object needs to be accessible by classes that only know this class as a simple SaveableState, so
    //it is made public. However, it can contain state that requires authorative write access, so doesn't
    //allow that.
    public ActivityState ActivityState
    {
        get { return activityState; }
    }

    // These properties need to not be visible when working as a simple SaveableState. Therefore
    // they are made explicit.
    IWritableActivityState IWritableActivityStateContainer.WritableActivityState
    {
        get { return activityState; }
    }

    /// <summary>
    /// Only this explicit interface can replace the held activity.
    /// </summary>
    ActivityState IWritableActivityStateContainer.ActivityState
    {
        get { return activityState; }
        set { activityState = value; }
    }

    public ActivityStateContainer()
    {
        activityState = null;
    }

    /// <summary>
    /// A null activity means none is running. PreSerialisation and PostLoad treat that as nothing
    /// to do.
    /// </summary>
    public ActivityStateContainer(ActivityState zDumpToReinstate)
    {
        activityState = zDumpToReinstate;
    }
}
