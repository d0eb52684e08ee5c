using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

/// <summary>
/// Stores details about a single game session, capturing information about actions
/// taken during the play (user interaction with Gui Input, etc).
/// 
/// What's a game session?
/// 
/// 	- A session is an uninterrupted flow of play that's (roughly) the same
/// 	  length of time as the Party Game (eg. a 30 min session if there are
/// 	  30-35 questions in the game).
/// 
/// 	- The same session can only be played in one form i.e. if a player
/// 	  is using multi-sided play (eg. 2 players together, 3 players together
/// 	  or 4 players together) then the session cannot be changed later on
/// 	  to single player.
/// 
/// What happens on a new ROUND?
/// 
/// 	- A new round is started when the Party Game starts (straight from the
/// 	  first boot of the game).
/// 
/// 	- A new round is started if the player selects a new game type using
/// 	  the game UI (changing from 1 to 2, etc player).
/// 
/// 	- A new round is started when a player chooses to skip a question.
/// 
/// What happens on a new SESSION?
/// 
/// 	- Starting the Party Application doesn't start a new session.
/// 
/// 	- A new session is started just before the opening the screen which
/// 	  selects game modes.
/// 
/// 	- A new session is also started if the player reverts to playing
/// 	  alone (switches from the console pad to the iPhone version).
/// </summary>
public class PartyGameSessionStats : IWritablePartyGameSessionStats
{
    private string sessionId; // sent back from Server with Party Game response
    private PartyGameRoundStats currentRound;
    private long sessionStartTime;
    /// <summary>
    /// Holds every round, including the current one, because NewRound adds the new round here as
    /// well as making it current.
    /// </summary>
    private List<PartyGameRoundStats> previousRounds = new List<PartyGameRoundStats>();

    public PartyGameSessionStats()
    {
        // Local time in 100-nanosecond ticks, taken when the stats object is constructed.
        sessionStartTime = DateTime.Now.Ticks;
    }

    public string SessionId
    {
        get
        {
            return sessionId;
        }
    }

    /// <summary>
    /// Null until the first NewRound.
    /// </summary>
    public PartyGameRoundStats CurrentRound
    {
        get
        {
            return currentRound;
        }
    }

    public ReadOnlyCollection<PartyGameRoundStats> AllRounds
    {
        get
        {
            // A read-only wrapper over the live list, so rounds added later show up in it.
            return previousRounds.AsReadOnly();
        }
    }

    public long SessionStartTime
    {
        get
        {
            return sessionStartTime;
        }
    }

    IWritablePartyGameRoundStats IWritablePartyGameSessionStats.CurrentRound
    {
        get
        {
            return currentRound;
        }
    }

    string IWritablePartyGameSessionStats.SessionId
    {
        get
        {
            return sessionId;
        }
        set
        {
            sessionId = value;
        }
    }

    /// <summary>
    /// Opens a round and makes it current. It also resets the session id to "notset", so any id set
    /// earlier must be set again after a round change to be kept.
    /// </summary>
    void IWritablePartyGameSessionStats.NewRound(int zQuestionId, RoundTypeEnumUtil.eRoundType zRound)
    {
        PartyGameRoundStats newRoundStats = new PartyGameRoundStats(zQuestionId, zRound);
        previousRounds.Add(newRoundStats);
        currentRound = newRoundStats;

        sessionId = "notset";
    }
}
