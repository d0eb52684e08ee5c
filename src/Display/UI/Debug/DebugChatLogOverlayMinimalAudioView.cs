/*
 * Debug view for the minimal chat bar's audio recording states. It maps each recording state to a
 * sequence through the serialized states table and resets the progress bar whenever recording
 * starts. The base class decides when ChangeState runs.
 */
using System;
using UnityEngine;

public class DebugChatLogOverlayMinimalAudioView : DebugCompoundStateView {

    private ChatLogOverlayMinimalView.eMinimalBarRecordingViewState currentState;

    [SerializeField]
    private ChatLogAudioRecordingProgressView recordingProgressViewBar;
    [SerializeField]
    private AudioViewStateString[] states;

    /// <summary>
    /// The setter uses as, so assigning an array of any other StateString type stores null.
    /// </summary>
    public override StateString[] States { get { return states; } protected set { states = value as AudioViewStateString[]; } }
    protected override Enum CurrentState { get { return currentState; } set { currentState = (ChatLogOverlayMinimalView.eMinimalBarRecordingViewState)value; } }

    public void Reset()
    {
        // INVALID makes the next RefreshView with any other state count as a change, which
        // restarts that state's sequence.
        currentState = ChatLogOverlayMinimalView.eMinimalBarRecordingViewState.INVALID;
        recordingProgressViewBar.Reset();
    }

    protected override void ChangeState(Enum zState)
    {
        ChatLogOverlayMinimalView.eMinimalBarRecordingViewState changeState = (ChatLogOverlayMinimalView.eMinimalBarRecordingViewState)zState;

        switch (changeState)
        {
            case ChatLogOverlayMinimalView.eMinimalBarRecordingViewState.SHOW_RECORDING:
                // Only entering SHOW_RECORDING resets the bar, so each recording begins from the
                // bar's reset state. Staying in that state keeps the bar running.
                recordingProgressViewBar.Reset();
                break;

            case ChatLogOverlayMinimalView.eMinimalBarRecordingViewState.SHOW_RECORDING_SUCCESS:
            case ChatLogOverlayMinimalView.eMinimalBarRecordingViewState.SHOW_RECORDING_FAILED:
            case ChatLogOverlayMinimalView.eMinimalBarRecordingViewState.HIDE_RECORDING:
            case ChatLogOverlayMinimalView.eMinimalBarRecordingViewState.SHOW_DISABLED:
                // The remaining states need nothing beyond the base state change.
                break;
        }

        base.ChangeState(changeState);
    }

    [Serializable]
    public class AudioViewStateString : StateString
    {
        [SerializeField]
        private ChatLogOverlayMinimalView.eMinimalBarRecordingViewState state;

        public override Enum State { get { return state; } set { state = (ChatLogOverlayMinimalView.eMinimalBarRecordingViewState)value; } }
    }
}
