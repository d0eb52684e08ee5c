/*
 * Serializable joker settings: an enabled flag plus two counts, one for the start and one per
 * scenario. Each count is stored as given with no range check, so even a negative value passes
 * through unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class DebugConsoleConnectivityJokerConfig
{
    [SerializeField]
    private bool enabled;

    /// <summary>
    /// Defaults to 0, as does numberOfJokersPerScenario.
    /// </summary>
    [SerializeField]
    private int numberOfJokersAtStart;

    [SerializeField]
    private int numberOfJokersPerScenario;

    public bool Enabled {
        get {
            return enabled;
        }
        set {
            enabled = value;
        }
    }

    public int NumberOfJokersAtStart {
        get {
            return numberOfJokersAtStart;
        }
        set {
            numberOfJokersAtStart = value;
        }
    }

    public int NumberOfJokersPerScenario {
        get {
            return numberOfJokersPerScenario;
        }
        set {
            numberOfJokersPerScenario = value;
        }
    }
}
