using UnityEngine;
using Vuforia;

public class MyLoad : MonoBehaviour 
{
	public bool bLoaded = false;
	public string dataName;

	void Start () 
	{
		Invoke("loadData", 0.0f);
	}


	void loadData() 
	{
		if (!DataSet.Exists(dataName))
		{
			Debug.LogError("Data set " + dataName + " does not exist.");
			return;
		}

		// Activate the newly loaded data set:
		ObjectTracker tracker = TrackerManager.Instance.GetTracker<ObjectTracker>();
		DataSet dataSet = tracker.CreateDataSet();
		if (!dataSet.Load(dataName))
		{
			Debug.LogError("Failed to load data set " + dataName + ".");
		}

		// We also need to activate it
		tracker.ActivateDataSet(dataSet);

		// Add the Content back to the Trackables
		AttachContentToTrackables(dataSet);
	}

	void AttachContentToTrackables(DataSet dataSet) 
	{
		// Iterate through all the trackables activated by this dataset and
		// attach some content to it
		var trackables = TrackerManager.Instance.GetStateManager().GetTrackableBehaviours();

		foreach (var trackable in trackables)
		{
			if (dataSet.Contains(trackable.Trackable))
			{
				print("name = " + trackable.TrackableName);

				GameObject go = trackable.gameObject;

				go.AddComponent<MyTrackableEventHandler>();
			}
		}
	}
}
