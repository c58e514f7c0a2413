// Stand-in for the AR camera's view: lets the start program make the camera see or lose a named target.
using System.Linq;
using UnityEngine;

namespace Vuforia
{
	public static class ARCameraStandIn
	{
		// Sets every loaded target of that name to TRACKED; false when none is loaded.
		public static bool See(string targetName)
		{
			return SetStatus(targetName, TrackableBehaviour.Status.TRACKED, "see");
		}

		// Sets every loaded target of that name to NOT_FOUND; false when none is loaded.
		public static bool Lose(string targetName)
		{
			return SetStatus(targetName, TrackableBehaviour.Status.NOT_FOUND, "lose");
		}

		static bool SetStatus(string targetName, TrackableBehaviour.Status status, string verb)
		{
			var matches = TrackerManager.Instance.GetStateManager().GetTrackableBehaviours()
				.Where(tb => tb.TrackableName == targetName).ToArray();
			if (matches.Length == 0)
			{
				StandIn.Record("AR camera: cannot " + verb + " " + targetName + ", no such target loaded");
				return false;
			}
			StandIn.Record("AR camera: " + verb + " " + targetName);
			foreach (TrackableBehaviour tb in matches)
				tb.ChangeStatus(status);
			return true;
		}
	}
}
