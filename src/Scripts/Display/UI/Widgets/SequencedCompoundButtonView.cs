/*
 * Plays one named Sequence at a time from a list set in the inspector. RefreshView is given the
 * wanted sequence name: a new name resets the old sequence and begins the new one, while the same
 * name advances the current one by Time.deltaTime. Reset stops tracking and resets every sequence.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

public class SequencedCompoundButtonView : MonoBehaviour
{
    #region static
    #region local

    [Serializable]
    public class SequenceData
    {
        #region lifecycle
        public SequenceData(Sequence zSequence, string zName)
        {
            sequence = zSequence;
            sequenceName = zName;
        }
        #endregion

        #region properties
        public string Name { get { return sequenceName; } }
        public Sequence Sequence { get { return sequence; } }
        #endregion

        #region data
        [SerializeField]
        private string sequenceName;
        [SerializeField]
        private Sequence sequence;
        #endregion
    }
    #endregion
    #endregion

    #region properties
    /// <summary>
    /// Read-only wrapper over the live list, so callers see later changes but cannot add or remove
    /// entries.
    /// </summary>
    public ReadOnlyCollection<SequenceData> Sequences { get { return sequenceData.AsReadOnly(); } }
    #endregion

    #region fields
    [SerializeField]
    private List<SequenceData> sequenceData = new List<SequenceData>();
    /// <summary>
    /// Sequence now playing. It is null before the first RefreshView and after Reset.
    /// </summary>
    private SequenceData currentSequence;
    #endregion

    #region private
    private SequenceData GetSequenceData(string zSequenceName)
    {
        foreach (SequenceData data in sequenceData)
        {
            if (data.Name == zSequenceName)
            {
                return data;
            }
        }

        return null;
    }
    #endregion

    #region public
    public void RefreshView(string zIntendedSequence)
    {
        if (currentSequence == null)
        {
            currentSequence = GetSequenceData(zIntendedSequence);
            StartCurrentSequence();
        }
        else
        {
            // Names are compared with ==, so the match is exact and case-sensitive.
            if (currentSequence.Name == zIntendedSequence)
            {
                ContinueCurrentSequence();
            }
            else
            {
                // The old sequence is reset before the switch, so returning to it later starts it
                // from its beginning.
                StopCurrentSequence();
                currentSequence = GetSequenceData(zIntendedSequence);
                StartCurrentSequence();
            }
        }
    }

    /// <summary>
    /// After this, the next RefreshView starts its sequence fresh, even when the name is unchanged.
    /// </summary>
    public void Reset()
    {
        currentSequence = null;

        foreach (SequenceData data in sequenceData)
        {
            data.Sequence.Reset();
        }
    }
    #endregion

    #region Sequence controls
    private void StartCurrentSequence()
    {
        Sequence currentSeq = currentSequence.Sequence;

        currentSeq.Begin();
        // Starts at zero elapsed time. Later calls add Time.deltaTime through
        // ContinueCurrentSequence.
        currentSeq.Advance(0f);
    }

    private void ContinueCurrentSequence()
    {
        Sequence currentSeq = currentSequence.Sequence;

        currentSeq.Advance(Time.deltaTime);
    }

    private void StopCurrentSequence()
    {
        Sequence currentSeq = currentSequence.Sequence;

        currentSeq.Reset();
        currentSequence = null;
    }
    #endregion
}
