/*
 * Writes the active and previous tutorial types into the app's writable tutorial state. That state
 * is fetched from the StateManager singleton on every access, not cached.
 */
using UnityEngine;

/// <summary>
/// Updates tutorial state of the app. Tutorial state means active/closing/inactive states
/// </summary>
public class TutorialController {
    
    public TutorialController() {
    }

    private IWritableTutorialState Writable {
        get {
            return SingletonMonoBehaviour<StateManager>.Instance.AppState.WritableTutorialState;
        }
    }

    public void SetActiveTutorialType(eTutorialType zType)
    {
        Writable.PreviousTutorialType = Writable.ActiveTutorialType;
        Writable.ActiveTutorialType = zType;
    }

    /// <summary>
    /// Swaps active and previous, so calling it twice restores the original pair; e.g. active A,
    /// previous B becomes active B, previous A.
    /// </summary>
    public void SetActiveTutorialTypeToPrevious()
    {
        eTutorialType tempType = Writable.PreviousTutorialType;
        Writable.PreviousTutorialType = Writable.ActiveTutorialType;
        Writable.ActiveTutorialType = tempType;
    }

    public void ClearPreviousTutorialType()
    {
        Writable.PreviousTutorialType = eTutorialType.NONE;
    }

    public void SetPreviousTutorialType(eTutorialType zType)
    {
        Writable.PreviousTutorialType = zType;
    }
}
