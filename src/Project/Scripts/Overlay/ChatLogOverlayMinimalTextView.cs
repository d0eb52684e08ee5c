/*
 * Adapts DebugCompoundStateView to the minimal bar's eMinimalBarViewState values. It exposes the
 * configured state entries and the current state through the base's Enum and StateString types,
 * casting them to the concrete types, and gives access to the recent message view.
 */
using System;
using UnityEngine;

public class ChatLogOverlayMinimalTextView : DebugCompoundStateView
{
    private ChatLogOverlayMinimalView.eMinimalBarViewState currentState;

    [SerializeField]
    private TextViewStateString[] states;

    [SerializeField]
    private ChatLogOverlayMinimalRecentMessageView recentMessageView;

    public override StateString[] States
    {
        protected set
        {
            // The "as" conversion stores null when the array is not a TextViewStateString array.
            this.states = value as TextViewStateString[];
        }

        get
        {
            return this.states;
        }
    }

    public ChatLogOverlayMinimalView.eMinimalBarViewState CurrentChatLogState
    {
        get
        {
            return this.currentState;
        }
    }

    public ChatLogOverlayMinimalRecentMessageView RecentMessageView
    {
        get
        {
            return recentMessageView;
        }
    }

    public void Reset()
    {
        // INVALID is never returned by ChatLogOverlayMinimalView.DetermineViewState.
        this.currentState = ChatLogOverlayMinimalView.eMinimalBarViewState.INVALID;
    }

    protected override Enum CurrentState
    {
        get
        {
            return this.currentState;
        }

        set
        {
            // Unboxing a value of a different enum type throws InvalidCastException.
            this.currentState = (global::ChatLogOverlayMinimalView.eMinimalBarViewState)value;
        }
    }

    /// <summary>
    /// Marked Serializable so that the entries can be stored and edited as a serialized array on
    /// the component.
    /// </summary>
    [Serializable]
    public class TextViewStateString : StateString
    {
        [SerializeField]
        private ChatLogOverlayMinimalView.eMinimalBarViewState state;

        public override Enum State
        {
            get
            {
                return this.state;
            }

            set
            {
                this.state = (global::ChatLogOverlayMinimalView.eMinimalBarViewState)value;
            }
        }
    }
}
