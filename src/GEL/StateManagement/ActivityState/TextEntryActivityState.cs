/*
 * Activity state for text entry. It only tags itself TEXT_ENTRY and adds no fields.
 */
using Newtonsoft.Json;
using UnityEngine;

[JsonObject(MemberSerialization.OptIn)]
public class TextEntryActivityState : ActivityState, IWritableTextEntryActivityState
{

    public TextEntryActivityState() : base(eActivityType.TEXT_ENTRY)
    {

    }
}
