/*
 * Options overlay button-press event that carries which button was pressed, set once in the
 * constructor.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

public class OptionsOverlayButtonClickedEventArgs : OptionsOverlayInputEventArgs
{
    public enum eType
    {
        NONE = 0,
        OPEN_CLOSE = 1,
        DISCONNECT = 3,
        OPEN_MANUAL_IP = 6,
        OPEN_CONNECTION_HELP = 7,
        OPEN_INTRO_SLIDES = 8,
        MUTE_AUDIO = 9,
        OPEN_LEGAL_INFO = 11,
        DO_SOMETHING = 99
    }
    
    public eType Type { get; private set; }

    public OptionsOverlayButtonClickedEventArgs(eType zType)
    {
        Type = zType;
    }

    public override void PerformInputHandlerHandshake(OptionsOverlayInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
