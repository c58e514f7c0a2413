// Stand-in for the Vuforia AR library: trackables, their status and the handlers told of status changes.
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
	public interface ITrackableEventHandler
	{
		void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
	}

	// Identifies one target of a data set.
	public sealed class Trackable
	{
		public readonly string Name;

		public Trackable(string name)
		{
			Name = name;
		}
	}

	public abstract class TrackableBehaviour : MonoBehaviour
	{
		public enum Status
		{
			NOT_FOUND,
			UNKNOWN,
			UNDEFINED,
			DETECTED,
			TRACKED,
			EXTENDED_TRACKED
		}

		Trackable trackable;
		Status status = Status.NOT_FOUND;
		readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();

		public Trackable Trackable
		{
			get { return trackable; }
		}

		public string TrackableName
		{
			get { return trackable != null ? trackable.Name : string.Empty; }
		}

		internal void SetTrackable(Trackable t)
		{
			trackable = t;
		}

		public void RegisterTrackableEventHandler(ITrackableEventHandler handler)
		{
			if (handler != null && !handlers.Contains(handler))
				handlers.Add(handler);
		}

		// Sets the status and, when it changed, sends (previous, new) to every registered handler still alive.
		public void ChangeStatus(Status newStatus)
		{
			Status previous = status;
			if (previous == newStatus)
			{
				StandIn.Record("AR target " + TrackableName + ": already " + newStatus);
				return;
			}
			status = newStatus;
			StandIn.Record("AR target " + TrackableName + ": " + previous + " -> " + newStatus);
			foreach (ITrackableEventHandler handler in handlers.ToArray())
			{
				Object component = handler as Object;
				if (!ReferenceEquals(component, null) && component == null)
					continue; // a destroyed component

				handler.OnTrackableStateChanged(previous, newStatus);
			}
		}
	}

	// The trackable component put on each image target a data set creates.
	public class ImageTargetBehaviour : TrackableBehaviour
	{
	}
}
