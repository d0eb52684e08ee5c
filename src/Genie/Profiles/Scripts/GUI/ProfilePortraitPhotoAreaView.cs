/*
 * Debug compound state view whose states are tagged with the photo screen's eMode; the base class
 * reads and writes the current state and state list through these typed overrides.
 */
using UnityEngine;

public class ProfilePortraitPhotoAreaView : DebugCompoundStateView
{
    [SerializeField] private ProfilePortraitPhotoBottomPanelStateString[] states;

    /// <summary>
    /// A non-null array of any other StateString subtype is stored as null by the as cast.
    /// </summary>
    public override StateString[] States { get { return states; } protected set { states = value as ProfilePortraitPhotoBottomPanelStateString[]; } }

    protected override System.Enum CurrentState
    {
        get { return currentState; }
        set { currentState = (ProfilePortraitPhotoScreenState.eMode)value; }
    }

    private ProfilePortraitPhotoScreenState.eMode currentState;
    
    private void OnDisable()
    {
        Sequencer.Reset();
    }

    [System.Serializable]
    public class ProfilePortraitPhotoBottomPanelStateString : DebugCompoundStateView.StateString
    {
        [SerializeField] private ProfilePortraitPhotoScreenState.eMode state;

        public override System.Enum State
        {
            get { return state; }
            set { state = (ProfilePortraitPhotoScreenState.eMode)value; }
        }
    }
}
