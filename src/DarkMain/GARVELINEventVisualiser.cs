/*
 * Keeps two static lists of timestamped entries, one for input events and one for requests, and
 * exposes them as read-only views that track the lists. The register methods and Awake have empty
 * bodies, so nothing here adds entries and both views stay empty.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

public class GARVELINEventVisualiser : SingletonMonoBehaviour<GARVELINEventVisualiser>
{
	public static ReadOnlyCollection<GARVELINEventVisualiser.EventOccurance> InputEvents
	{
		get
		{
			return GARVELINEventVisualiser.inputEvents.AsReadOnly();
		}
	}

	public static ReadOnlyCollection<GARVELINEventVisualiser.EventOccurance> Requests
	{
		get
		{
			return GARVELINEventVisualiser.requests.AsReadOnly();
		}
	}

	private void Awake()
	{
	}

	public static void RegisterInputEvent(InputEventArgs zEvent)
	{
	}

	public static void RegisterRequest(global::Request zRequest)
	{
	}

	private static List<GARVELINEventVisualiser.EventOccurance> inputEvents = new List<GARVELINEventVisualiser.EventOccurance>();

	private static List<GARVELINEventVisualiser.EventOccurance> requests = new List<GARVELINEventVisualiser.EventOccurance>();

	public class EventOccurance
	{
		public EventOccurance(string zName)
		{
			this.name = zName;
			// Ticks count 100-nanosecond intervals of local time.
			this.tick = DateTime.Now.Ticks;
		}

		public string name;

		public long tick;
	}
}
