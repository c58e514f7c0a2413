// Stand-in for the Vuforia AR library's tracker API: TrackerManager, ObjectTracker and the StateManager.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vuforia
{
	public abstract class Tracker
	{
	}

	public class ObjectTracker : Tracker
	{
		// The data sets activated.
		readonly List<DataSet> dataSets = new List<DataSet>();

		public DataSet CreateDataSet()
		{
			return new DataSet();
		}

		public bool ActivateDataSet(DataSet dataSet)
		{
			if (dataSet == null)
				return false;
			if (!dataSets.Contains(dataSet))
				dataSets.Add(dataSet);
			StandIn.Record("AR tracker: activated data set " + dataSet.Name);
			return true;
		}

		internal IEnumerable<DataSet> DataSets
		{
			get { return dataSets; }
		}
	}

	public class StateManager
	{
		// The trackables of every data set activated, whose objects still exist.
		public IEnumerable<TrackableBehaviour> GetTrackableBehaviours()
		{
			return TrackerManager.Instance.GetTracker<ObjectTracker>().DataSets.SelectMany(d => d.GetTrackableBehaviours()).ToArray();
		}
	}

	public class TrackerManager
	{
		static TrackerManager instance;

		public static TrackerManager Instance
		{
			get
			{
				if (instance == null)
					instance = new TrackerManager();
				return instance;
			}
		}

		readonly Dictionary<Type, Tracker> trackers = new Dictionary<Type, Tracker>();
		readonly StateManager stateManager = new StateManager();

		public T GetTracker<T>() where T : Tracker, new()
		{
			Tracker tracker;
			// The tracker is made on first request here, whereas the Vuforia TrackerManager gives
			// null until InitTracker has made one.
			if (!trackers.TryGetValue(typeof(T), out tracker))
			{
				tracker = new T();
				trackers[typeof(T)] = tracker;
			}
			return (T)tracker;
		}

		public StateManager GetStateManager()
		{
			return stateManager;
		}
	}
}
