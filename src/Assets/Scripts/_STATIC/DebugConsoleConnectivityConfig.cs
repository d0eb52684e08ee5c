/*
 * Serializable settings bundle for a debug console-connectivity run, edited in the Unity inspector
 * through private fields and exposed through plain get/set properties with no checks or side
 * effects. It nests a DebugConsoleConnectivityJokerConfig and a list of
 * DebugConsoleConnectivityQuestionConfig entries. The flags default to false and the enum to its
 * zero value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class DebugConsoleConnectivityConfig
{
    [SerializeField]
    private bool skipPlayerProfileEntry;

    [SerializeField]
    private bool skipStartGameButton;

    /// <summary>
    /// When the object is built with new in code rather than by Unity's serialiser, this list,
    /// questions and jokerConfig start as null, and the properties hand back that null.
    /// </summary>
    [SerializeField]
    private List<string> remotePlayers;

    [SerializeField]
    private DebugConsoleConnectivityJokerConfig jokerConfig;

    [SerializeField]
    private bool loop;

    [SerializeField]
    private List<DebugConsoleConnectivityQuestionConfig> questions;

    [SerializeField]
    private bool freshSession;

    [SerializeField]
    private eUgcEnabledState ugcEnabledState;

    [SerializeField]
    private bool onlineMode;

    public List<string> RemotePlayers {
        get {
            return remotePlayers;
        }
        set {
            remotePlayers = value;
        }
    }

    public bool Loop {
        get {
            return loop;
        }
        set {
            loop = value;
        }
    }

    public List<DebugConsoleConnectivityQuestionConfig> Questions {
        get {
            return questions;
        }
        set {
            questions = value;
        }
    }

    public bool SkipPlayerProfileEntry {
        get {
            return skipPlayerProfileEntry;
        }
        set {
            skipPlayerProfileEntry = value;
        }
    }

    public bool SkipStartGameButton {
        get {
            return skipStartGameButton;
        }
        set {
            skipStartGameButton = value;
        }
    }

    /// <summary>
    /// The property name JokersConfig differs from its backing field jokerConfig; the getter
    /// returns the nested object itself, so changes made through it show up here.
    /// </summary>
    public DebugConsoleConnectivityJokerConfig JokersConfig {
        get {
            return jokerConfig;
        }
        set {
            jokerConfig = value;
        }
    }

    public bool FreshSession {
        get {
            return freshSession;
        }
        set {
            freshSession = value;
        }
    }

    public eUgcEnabledState UgcEnabledState {
        get {
            return ugcEnabledState;
        }
        set {
            ugcEnabledState = value;
        }
    }

    public bool OnlineMode {
        get {
            return onlineMode;
        }
        set {
            onlineMode = value;
        }
    }
}
