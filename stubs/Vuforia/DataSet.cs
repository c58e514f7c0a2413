// Stand-in for the Vuforia AR library's DataSet: a data-set file under StreamingAssets/QCAR listing image targets.
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Vuforia
{
	// File: <streamingAssetsPath>/QCAR/<name>.xml, each target written as <ImageTarget name="..." .../>.
	public class DataSet
	{
		static readonly Regex TargetName = new Regex("<ImageTarget\\b[^>]*?\\bname\\s*=\\s*(?:\"(?<n>[^\"]*)\"|'(?<n>[^']*)')", RegexOptions.IgnoreCase);

		readonly List<TrackableBehaviour> trackables = new List<TrackableBehaviour>();

		public string Name { get; private set; }

		public static string PathOf(string name)
		{
			return Path.Combine(Application.streamingAssetsPath, "QCAR", name + ".xml");
		}

		public static bool Exists(string name)
		{
			return !string.IsNullOrEmpty(name) && File.Exists(PathOf(name));
		}

		// Creates a GameObject with an ImageTargetBehaviour per target in the file; false when the file is missing.
		public bool Load(string name)
		{
			if (!Exists(name))
			{
				StandIn.Record("AR data set " + name + ": no file " + (string.IsNullOrEmpty(name) ? "" : PathOf(name)));
				return false;
			}
			Name = name;
			var names = new List<string>();
			foreach (Match m in TargetName.Matches(File.ReadAllText(PathOf(name))))
			{
				string targetName = m.Groups["n"].Value;
				var go = new GameObject(targetName);
				var tb = go.AddComponent<ImageTargetBehaviour>();
				tb.SetTrackable(new Trackable(targetName));
				trackables.Add(tb);
				names.Add(targetName);
			}
			StandIn.Record("AR data set " + name + ": loaded " + names.Count + " targets (" + string.Join(", ", names) + ")");
			return true;
		}

		public bool Contains(Trackable trackable)
		{
			return trackable != null && trackables.Exists(tb => tb != null && tb.Trackable == trackable);
		}

		// The trackables of this data set whose objects still exist.
		internal IEnumerable<TrackableBehaviour> GetTrackableBehaviours()
		{
			trackables.RemoveAll(tb => tb == null);
			return trackables.ToArray();
		}
	}
}
