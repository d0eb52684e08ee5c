/*
 * Drives several TransitionActors from one master TransitionState. Each entry places an actor in
 * the window from startTime to endTime of master time. Master proportion changes are turned into
 * elapsed time and pushed to each actor's own state through UpdateTransitionAbsolute. Awake must
 * run before use, and outward playback can optionally run in reverse order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class TransitionTimelineEntry
{
		public float startTime;
		public float endTime;
		public TransitionActor transitionActor;

		public float Duration {
				get {
						return endTime - startTime;	
				}
		}
}

[Serializable]
public class TransitionTimeline
{
		public const int MAX_TIMELINE_FRAMESKIP = 3;
		/// <summary>
		/// Caps the delta of a single update, so a long frame advances the timeline by at most this
		/// much.
		/// </summary>
		public const float MAX_TIMELINE_DT = 0.049999803f;
		[SerializeField]
		private List<TransitionTimelineEntry> entries;
		/// <summary>
		/// Cleared while Initialise snaps the master state, so that snap's proportion event is not
		/// relayed to the actors.
		/// </summary>
		private bool pushThroughUpdate = true;
		[SerializeField]
		private TransitionState state;
		[SerializeField]
		private bool reverseOut = false;

		/// <summary>
		/// Only while heading out or settled out, and only when reverseOut is set.
		/// </summary>
		private bool PlayInReverse {
				get {
						return !state.ShouldBeActive && reverseOut;
				}
		}

		public TransitionState.eState TransitionState {
				get {
						return state.State;
				}
		}

		public float TransitionProportion {
				get {
						return state.TransitionProportion;
				}
		}

		public float TransitionDuration {
				get {
						return state.TransitionDuration;
				}
				set {
						state.TransitionDuration = value;
				}
		}

		public void Awake ()
		{
				state.OnProportionChange.RegisterListener (HandleTransitionProportionChanged);
				// Null entries are removed first so the next predicate never dereferences null.
				// The remaining entries are then sorted once with EntrySort.
				entries.RemoveAll (p => p == null);
				entries.RemoveAll (p => p.transitionActor == null);
				entries.Sort (EntrySort);
		}

		public void Initialise (bool zShouldBeActive, bool zInitialiseEntries)
		{
				// The master snap is not relayed to actors. When requested, actors are instead
				// initialised directly, from last to first.
				pushThroughUpdate = false;
				state.Initialise (zShouldBeActive);
				pushThroughUpdate = true;
				
				if (zInitialiseEntries) {
						for (int i = entries.Count - 1; i >= 0; i--) {
								TransitionTimelineEntry entry = entries [i];
								entry.transitionActor.Initialise (zShouldBeActive);
						}
				}
		}

		public void UpdateTransition (bool zShouldBeActive, float zDt)
		{
				// A negative delta becomes 0, and a long one is capped at MAX_TIMELINE_DT.
				float dt = Mathf.Clamp (zDt, 0f, MAX_TIMELINE_DT);
				state.UpdateTransition (zShouldBeActive, dt);
		}

		private void HandleTransitionProportionChanged (float zProportion)
		{
				if (pushThroughUpdate == false) {
						return;
				}
				
				// Forward playback gives each started entry the time since its start. For example,
				// duration 2 and proportion 0.5 give time 1: an entry starting at 0.4 gets 0.6,
				// and one starting at 1.5 is untouched.
				float currentTime = zProportion * state.TransitionDuration;
				bool shouldBeActive = state.ShouldBeActive;
				if (PlayInReverse == false) {
						for (int i = 0; i < entries.Count; i++) {
								if (currentTime >= entries [i].startTime) {
										entries [i].transitionActor.Transition.UpdateTransitionAbsolute (shouldBeActive, currentTime - entries [i].startTime);
								}
						}
				} else {
						// Reverse playback measures from the end. Proportion 0.25 of duration 2
						// gives 1.5, and each entry ending at or after 1.5 gets endTime minus 1.5,
						// so entries that end last start first.
						currentTime = (1f - zProportion) * state.TransitionDuration;
						for (int i = 0; i < entries.Count; i++) {
								if (currentTime <= entries [i].endTime) {
										entries [i].transitionActor.Transition.UpdateTransitionAbsolute (shouldBeActive, entries [i].endTime - currentTime);
								}
						}
				}
		}

		/// <summary>
		/// True when the master state is settled at either end.
		/// </summary>
		public bool HasFinished {
				get {
						return (state.IsTransitioning == false);	
				}
		}

		/// <summary>
		/// Orders by start time, then shorter duration first. Entries whose start and end both
		/// differ by under 0.01 are ordered by actor name instead.
		/// </summary>
		public static int EntrySort (TransitionTimelineEntry zA, TransitionTimelineEntry zB)
		{
				if (IsRoughlyEqual (zA.startTime, zB.startTime) && IsRoughlyEqual (zA.endTime, zB.endTime)) {
						if (zA.transitionActor != null && zB.transitionActor != null) {
								return string.Compare (zA.transitionActor.name, zB.transitionActor.name);
						}
						return 0;
				}
				if (zA.startTime < zB.startTime) {
						return -1;	
				}
				if (zA.startTime > zB.startTime) {
						return 1;	
				}
				if (zA.Duration < zB.Duration) {
						return -1;	
				}
				if (zA.Duration > zB.Duration) {
						return 1;	
				}
				return 0;
		}

		/// <summary>
		/// For example, 1.000 and 1.009 count as equal, while 1.00 and 1.01 do not.
		/// </summary>
		public static bool IsRoughlyEqual (float zA, float zB)
		{
				float epsilon = 0.01f;
				float calc = Mathf.Abs (zA - zB);
				return calc < epsilon;
		}
}
