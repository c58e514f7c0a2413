using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Boots the start program in this process, with fresh data, and runs typed commands.</summary>
static class Harness
{
	public static StringWriter output;

	public static void Boot(params string[] settings)
	{
		StandIn.Reset();
		StandIn.Settings.Clear();
		LocationManager.bInUk = false;
		PageScroll.ShowItemNumber = string.Empty;
		output = new StringWriter();
		StandIn.Output = output;
		string data = Path.Combine(Path.GetTempPath(), "pack-tests", Path.GetRandomFileName());
		App.Boot(new[] { "--data", data }.Concat(settings).ToArray());
	}

	/// <summary>Runs the commands and returns what they printed.</summary>
	public static string Run(params string[] commands)
	{
		int start = output.GetStringBuilder().Length;
		foreach (string command in commands) App.Do(command);
		return output.ToString().Substring(start);
	}

	public static string Screen() { return Run("show"); }

	public static T Get<T>() where T : Component { return Object.FindObjectOfType<T>(); }
}
