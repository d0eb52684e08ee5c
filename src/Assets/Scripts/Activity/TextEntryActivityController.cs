/*
 * Looks up the current activity state as writable text-entry state. It returns null when no
 * activity is set or when the activity has another type.
 */
using UnityEngine;

public class TextEntryActivityController
{
    private IWritableTextEntryActivityState ObtainWritableReferenceToTextEntryActivityState()
    {
        IWritableActivityState writableActivityState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritableActivityStateContainer.WritableActivityState;
        if (writableActivityState != null && writableActivityState is IWritableTextEntryActivityState)
        {
            return writableActivityState as IWritableTextEntryActivityState;
        }
        else
        {
            return null;
        }
    }
}
