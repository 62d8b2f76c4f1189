using System.Collections.Generic;
using BeatGames.Analytics;
using UnityEngine;

namespace Analytics.Model
{
	/// <summary>
	/// Logs each loading event and hands it to the events dispatcher, keeping the events that come
	/// before one is set.
	/// </summary>
	public class TelemetryModel
	{
		private readonly List<(string eventName, int durationMS)> _pendingEvents = new List<(string, int)>();
		private AnalyticsEventsDispatcher _eventDispatcher;

		public void SendAppLoadingEvent(string eventName, int durationMS)
		{
			Debug.Log($"[TelemetryModel] {eventName}: {durationMS} ms");
			_pendingEvents.Add((eventName, durationMS));
			DispatchPendingEvents();
		}

		public void SetEventDispatcher(AnalyticsEventsDispatcher eventDispatcher)
		{
			_eventDispatcher = eventDispatcher;
			DispatchPendingEvents();
		}

		private void DispatchPendingEvents()
		{
			if (_eventDispatcher == null)
			{
				return;
			}
			_pendingEvents.ForEach(e => _eventDispatcher.SendEvent(e.eventName, e.durationMS));
			_pendingEvents.Clear();
		}
	}
}
