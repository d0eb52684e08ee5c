/*
 * Base class for activity states. It stores the activity type, fixed at construction, as an
 * opted-in JSON field, so loading restores it.
 */
using Newtonsoft.Json;
using UnityEngine;

[JsonObject(MemberSerialization.OptIn)]
public abstract class ActivityState : SaveableState, IWritableActivityState
{
    [JsonProperty]
    private eActivityType activityType;

    public ActivityState(eActivityType zActivityType)
    {
        activityType = zActivityType;
    }

    public eActivityType ActivityType
    {
        get { return activityType; }
    }
}
