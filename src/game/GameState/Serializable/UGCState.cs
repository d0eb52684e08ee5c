/*
 * Saved state for user-generated content. Complete creations, shelved creations, challenge
 * suggestions, the time the picker was last opened and a version number are serialized by opt-in
 * JSON. Reads go through public members, and changes go through the explicit IWritableUGCState
 * members. Complete creations are also indexed in two caches, by challenge id and by challenge
 * type. The caches are not serialized and only RebuildCache fills them, so after loading they stay
 * empty until RebuildCache is called.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using UnityEngine;

[JsonObject(MemberSerialization.OptIn)]
public class UGCState : SaveableState, IWritableUGCState
{
   [JsonProperty]
   private List<UgcCompleteCreationState> completeCreations = new List<UgcCompleteCreationState>();
   [JsonProperty]
   private UgcShelvedCreationStateContainer shelvedCreations = new UgcShelvedCreationStateContainer();
   [JsonProperty]
   private UgcChallengeSuggestionStateContainer challengeSuggestions = new UgcChallengeSuggestionStateContainer();
   /// <summary>
   /// Starts at UGCDateTime.Zero, so a state that never opened the picker holds 2001-01-01 01:01:01
   /// rather than null.
   /// </summary>
   [JsonProperty]
   private UGCDateTime timePickerLastOpened = UGCDateTime.Zero;
   [JsonProperty]
   private int versionNumber;

   [ObsoleteAttribute("Serialization Only")]
   public UGCState()
   {
      // Wraps the same list the field initializer created, so the read-only view follows later
      // additions.
      this.readOnlyCompleteCreations = new ReadOnlyCollection<UgcCompleteCreationState>(this.completeCreations);
   }

   public UGCState(int zVersionNumber)
   {
      this.readOnlyCompleteCreations = new ReadOnlyCollection<UgcCompleteCreationState>(this.completeCreations);
      this.versionNumber = zVersionNumber;
   }

   public ReadOnlyCollection<UgcCompleteCreationState> CompleteCreations
   {
      get
      {
         return this.readOnlyCompleteCreations;
      }
   }

   public UgcShelvedCreationStateContainer ShelvedCreations
   {
      get
      {
         return this.shelvedCreations;
      }
   }

   public UgcChallengeSuggestionStateContainer ChallengeSuggestions
   {
      get
      {
         return this.challengeSuggestions;
      }
   }

   public int VersionNumber
   {
      get
      {
         return this.versionNumber;
      }
   }

   public UGCDateTime TimePickerLastOpened
   {
      get
      {
         return this.timePickerLastOpened;
      }
   }

   /// <summary>
   /// Linear search that returns the first creation with the id, or null when none matches.
   /// </summary>
   public UgcCompleteCreationState GetCompleteCreation( string zId )
   {
      foreach (UgcCompleteCreationState completeCreation in this.completeCreations)
      {
         if (completeCreation.UGCId == zId)
         {
            return completeCreation;
         }
      }

      return null;
   }

   /// <summary>
   /// Served from the type cache, so the result reflects the last RebuildCache. An unknown type
   /// gives a new empty read-only list.
   /// </summary>
   public ReadOnlyCollection<UgcCompleteCreationState> GetCompleteCreationsOfType( eUgcChallengeType zChallengeType )
   {
      if (this.creationsCacheType.ContainsKey(zChallengeType))
      {
         return this.creationsCacheType[zChallengeType].AsReadOnly();
      }

      return new List<UgcCompleteCreationState>().AsReadOnly();
   }

   public int GetNumCompleteCreationsOfType( eUgcChallengeType zChallengeType )
   {
      int numCompletedCreationsOfType = 0;
      if (this.creationsCacheType.ContainsKey(zChallengeType))
      {
         numCompletedCreationsOfType = this.creationsCacheType[zChallengeType].Count;
      }
      return numCompletedCreationsOfType;
   }

   /// <summary>
   /// Returns the cache's own list for that id rather than a copy; an unknown id gives a new empty
   /// list.
   /// </summary>
   public List<UgcCompleteCreationState> GetCompleteCreationsOfId( string zChallengeId )
   {
      if (this.creationsCacheId.ContainsKey(zChallengeId))
      {
         return this.creationsCacheId[zChallengeId];
      }

      return new List<UgcCompleteCreationState>();
   }

   IWritableUgcCompleteCreationState IWritableUGCState.GetCompletedCreation( string zId )
   {
      foreach (UgcCompleteCreationState completeCreation in completeCreations)
      {
         if (completeCreation.UGCId == zId)
         {
            return completeCreation;
         }
      }

      return null;
   }

   /// <summary>
   /// Every change rebuilds both caches from scratch, so each add or remove costs one pass over all
   /// creations. Duplicate ids are not rejected.
   /// </summary>
   void IWritableUGCState.AddCompleteCreation( UgcCompleteCreationState zCompleteCreation )
   {
      this.completeCreations.Add(zCompleteCreation);
      (this as IWritableUGCState).RebuildCache();
   }

   void IWritableUGCState.RemoveCompleteCreation( string zId )
   {
      // Removes every creation with that id, not only the first.
      this.completeCreations.RemoveAll(x => x.UGCId == zId);
      (this as IWritableUGCState).RebuildCache();
   }

   void IWritableUGCState.RebuildCache()
   {
      // Both caches are cleared first so entries of removed creations don't linger.
      this.creationsCacheId.Clear();
      this.creationsCacheType.Clear();

      foreach (UgcCompleteCreationState creation in this.CompleteCreations)
      {
         ListUtil.AddToDictionaryOfLists(this.creationsCacheId, creation.ChallengeId, creation);
         ListUtil.AddToDictionaryOfLists(this.creationsCacheType,
                                         creation.ChallengeType, creation);
      }

      this.readOnlyCompleteCreations = this.completeCreations.AsReadOnly();
   }

   IWritableUgcShelvedCreationStateContainer IWritableUGCState.ShelvedCreations
   {
      get
      {
         return this.shelvedCreations;
      }
      set
      {
         // The as-cast stores null when the value is some other implementation of the interface.
         this.shelvedCreations = value as UgcShelvedCreationStateContainer;
      }
   }

   IWritableUgcChallengeSuggestionStateContainer IWritableUGCState.ChallengeSuggestions
   {
      get
      {
         return this.challengeSuggestions;
      }
      set
      {
         this.challengeSuggestions = value as UgcChallengeSuggestionStateContainer;
      }
   }

   UGCDateTime IWritableUGCState.TimePickerLastOpened
   {
      get
      {
         return this.timePickerLastOpened;
      }
      set
      {
         this.timePickerLastOpened = value;
      }
   }

   /// <summary>
   /// None of these three are JSON properties, so they don't survive a save; the constructors and
   /// RebuildCache set them up.
   /// </summary>
   private ReadOnlyCollection<UgcCompleteCreationState> readOnlyCompleteCreations;
   private Dictionary<string, List<UgcCompleteCreationState>> creationsCacheId = new Dictionary<string, List<UgcCompleteCreationState>>();
   private Dictionary<eUgcChallengeType, List<UgcCompleteCreationState>> creationsCacheType = new Dictionary<eUgcChallengeType, List<UgcCompleteCreationState>>();

}
