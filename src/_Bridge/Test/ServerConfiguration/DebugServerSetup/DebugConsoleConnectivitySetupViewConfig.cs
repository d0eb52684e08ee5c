/*
 * Serializable, editable description of a debug game session: player count, joker counts, flow
 * switches, UGC state, online mode and the list of question entries. The setup view edits it,
 * DebugServerSetupConfigurationConverter turns it into the runtime connectivity config, and the
 * JSON helper saves and loads it inside a wrapper.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class DebugConsoleConnectivitySetupViewConfig
{
    [SerializeField] private bool skipPlayerProfileEntry = false;
    [SerializeField] private bool skipStartGameButton = false;
    [SerializeField] private bool loop = false;
    [SerializeField] private bool freshSession = false;
    /// <summary>
    /// The converter makes one AI name fewer than this count, so the default 4 gives three names.
    /// </summary>
    [SerializeField] private int numPlayers = 4;
    [SerializeField] private bool jokersEnabled = true;
    [SerializeField] private int numStartingJokers = 3;
    [SerializeField] private int numJokersPerScenario = 1;
    /// <summary>
    /// Order is kept through conversion; entries with UseQuestion false are dropped only at
    /// conversion.
    /// </summary>
    [SerializeField] private List<DebugConsoleConnectivityQuestionSetupViewConfig> questions = new List<DebugConsoleConnectivityQuestionSetupViewConfig>();
    [SerializeField] private eUgcEnabledState ugcEnabledState;
    [SerializeField] private bool onlineMode = false;

    public int NumPlayers
    {
        get { return numPlayers; }
        set { numPlayers = value; }
    }

    public bool Loop
    {
        get { return loop; }
        set { loop = value; }
    }

    /// <summary>
    /// No setter: the list is created with the object and callers add and remove entries in place.
    /// </summary>
    public List<DebugConsoleConnectivityQuestionSetupViewConfig> Questions
    {
        get { return questions; }
    }

    public bool SkipPlayerProfileEntry
    {
        get { return skipPlayerProfileEntry; }
        set { skipPlayerProfileEntry = value; }
    }

    public bool SkipStartGameButton
    {
        get { return skipStartGameButton; }
        set { skipStartGameButton = value; }
    }

    public bool JokersEnabled
    {
        get { return jokersEnabled; }
        set { jokersEnabled = value; }
    }

    public int NumStartingJokers
    {
        get { return numStartingJokers; }
        set { numStartingJokers = value; }
    }

    public int NumJokersPerScenario
    {
        get { return numJokersPerScenario; }
        set { numJokersPerScenario = value; }
    }

    public bool FreshSession
    {
        get { return freshSession; }
        set { freshSession = value; }
    }

    public eUgcEnabledState UgcEnabledState
    {
        get { return ugcEnabledState; }
        set { ugcEnabledState = value; }
    }

    public bool OnlineMode
    {
        get { return onlineMode; }
        set { onlineMode = value; }
    }
}
