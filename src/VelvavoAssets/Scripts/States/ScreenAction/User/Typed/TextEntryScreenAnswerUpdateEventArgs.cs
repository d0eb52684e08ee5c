/*
 * Answer-update input event carrying the update type and optional text, dispatched to the
 * handler's typed HandleEvent overload.
 */
using System;
using UnityEngine;

public class TextEntryScreenAnswerUpdateEventArgs : TextEntryScreenUserInputEventArgs
{
    /// <summary>
    /// Answer defaults to null, as in KEYBOARD_OPEN updates.
    /// </summary>
    public TextEntryScreenAnswerUpdateEventArgs( eType zType, string zAnswer=null )
    {
        Answer = zAnswer;
        Type = zType;
    }

    public eType Type { get; private set; }

    public string Answer { get; private set; }

    public override void PerformInputHandlerHandshake(TextEntryScreenInputHandler zHandler)
    {
        zHandler.HandleEvent( this );
    }

    public enum eType
    {
        KEYBOARD_OPEN,
        TEXT_ENTRY_CHANGED,
        KEYBOARD_CLOSED,        
    }
}
