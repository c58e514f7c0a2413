// Stand-in for the Unity engine's host loop: settings, the frame loop, invokes, coroutines, deferred
// destroys and scene loading. The start program (player/) and the tests drive it; nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class StandIn
	{
		// Settings from the command line (set by the start program) or the environment (APP_<NAME>).
		public static Dictionary<string, string> Settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		public static List<string> Records = new List<string>();
		public static bool bVerbose;
		public static TextWriter Output = Console.Out;

		// Builds a scene by name when Application.LoadLevel asks for it.
		public static Action<string> SceneBuilder;
		// What the camera sees (set by the start program); without it every active object is on screen.
		public static Func<IEnumerable<GameObject>> OnScreen;
		public static string[] SceneNames = { "UI", "Scan" };

		public const float FrameTime = 0.02f;

		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<CoroutineRun> coroutines = new List<CoroutineRun>();
		internal static List<Object> toDestroy = new List<Object>();
		internal static List<string> screenshots = new List<string>();
		internal static List<GameObject> seen = new List<GameObject>();
		internal static string pendingLevel;
		internal static int frame;

		public static string Setting(string key, string fallback)
		{
			if (Settings.TryGetValue(key, out string value)) return value;
			string env = Environment.GetEnvironmentVariable("APP_" + key.ToUpperInvariant());
			return string.IsNullOrEmpty(env) ? fallback : env;
		}

		/// <summary>What a stand-in was asked to do: printed, and kept for tests.</summary>
		public static void Record(string text)
		{
			Records.Add(text);
			Output.WriteLine("» " + text);
		}

		internal static void Log(string text)
		{
			if (bVerbose) Output.WriteLine(text);
		}

		/// <summary>The repository folder that holds src/, where the resources and streaming assets ship.</summary>
		public static string ProjectRoot
		{
			get
			{
				string dir = AppContext.BaseDirectory;
				while (dir != null && !File.Exists(Path.Combine(dir, "src", "Game.csproj")))
					dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
				return dir ?? Directory.GetCurrentDirectory();
			}
		}

		public static IEnumerable<GameObject> AllObjects(bool includeInactive)
		{
			foreach (GameObject root in roots.ToArray())
				foreach (GameObject go in root.Subtree())
					if (includeInactive || go.activeInHierarchy)
						yield return go;
		}

		/// <summary>One frame: Start, FixedUpdate, Update, invokes, coroutines, end of frame.</summary>
		public static void Frame()
		{
			frame++;
			Time.time += FrameTime;
			Time.deltaTime = FrameTime;

			List<MonoBehaviour> live = StartNew();
			foreach (MonoBehaviour m in live)
				if (m.isActiveAndEnabled) m.Message("FixedUpdate");
			foreach (MonoBehaviour m in live)
				if (m.isActiveAndEnabled) m.Message("Update");
			foreach (Animation a in AllObjects(false).SelectMany(g => g.components.OfType<Animation>()).ToList())
				a.Advance(FrameTime);

			// Behaviours made during the frame start before the invokes queued after them.
			StartNew();
			RunInvokes();
			StepCoroutines(false);
			// Render: what is on screen becomes visible, after its scripts have set it up; what has left it, invisible.
			seen.RemoveAll(g => g.destroyed);
			List<GameObject> shown = (OnScreen == null ? AllObjects(false) : OnScreen()).Where(Lifecycle.Visible).ToList();
			foreach (GameObject go in seen.Except(shown).ToList())
				if (seen.Remove(go)) SendMessage(go, "OnBecameInvisible");
			foreach (GameObject go in shown)
				if (!go.destroyed && go.activeInHierarchy && !seen.Contains(go)) { seen.Add(go); SendMessage(go, "OnBecameVisible"); }
			foreach (string file in screenshots) Texture2D.WriteBlankPng(file);
			screenshots.Clear();
			StepCoroutines(true);
			FlushDestroys();

			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
			}
		}

		/// <summary>Start for the live behaviours that have not had it; returns the live behaviours.</summary>
		static List<MonoBehaviour> StartNew()
		{
			List<MonoBehaviour> live = AllObjects(false).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m.enabled).ToList();
			// Children start before their parents, so a panel that hides itself in Start has let its contents start.
			for (int i = live.Count - 1; i >= 0; i--)
				if (!live[i].bStarted && live[i].isActiveAndEnabled) live[i].CallStart();
			return live;
		}

		public static void RunFor(float seconds)
		{
			int frames = Mathf.CeilToInt(seconds / FrameTime);
			for (int i = 0; i < frames; i++) Frame();
		}

		static void RunInvokes()
		{
			// Invokes queued while these run wait for the next frame, so none is called synchronously.
			List<Invocation> due = invokes.Where(i => i.time <= Time.time + 0.0001f).OrderBy(i => i.time).ThenBy(i => i.order).ToList();
			foreach (Invocation inv in due)
			{
				if (!invokes.Remove(inv)) continue;
				if (inv.target == null) continue;
				inv.target.Message(inv.method);
			}
		}

		static void StepCoroutines(bool endOfFrame)
		{
			foreach (CoroutineRun run in coroutines.ToArray())
			{
				if (run.bDone) { coroutines.Remove(run); continue; }
				if (run.owner == null || !run.owner.gameObject.activeInHierarchy) { run.bDone = true; coroutines.Remove(run); continue; }
				if (run.startFrame == frame && !(run.wait is WaitForEndOfFrame)) continue;
				if (run.wait is WaitForEndOfFrame != endOfFrame) continue;
				if (!run.Ready()) continue;
				run.Step();
				if (run.bDone) coroutines.Remove(run);
			}
		}

		internal static void FlushDestroys()
		{
			while (toDestroy.Count > 0)
			{
				Object o = toDestroy[0];
				toDestroy.RemoveAt(0);
				o.DestroyNow();
			}
		}

		public static void LoadScene(string name)
		{
			int index = Array.IndexOf(SceneNames, name);
			foreach (GameObject root in roots.ToArray())
				if (!root.bDontDestroy) root.DestroyNow();
			invokes.RemoveAll(i => i.target == null);
			coroutines.RemoveAll(c => c.owner == null);
			Application.loadedLevel = index;
			Application.loadedLevelName = name;
			Record("scene loaded: " + name);
			if (SceneBuilder != null) SceneBuilder(name);
			foreach (GameObject go in AllObjects(false).ToList())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour m && !m.destroyed) m.Message("OnLevelWasLoaded", index);
		}

		/// <summary>Tears everything down, for a fresh start in the same process (tests).</summary>
		public static void Reset()
		{
			foreach (GameObject root in roots.ToArray()) root.DestroyNow();
			roots.Clear();
			invokes.Clear();
			coroutines.Clear();
			toDestroy.Clear();
			screenshots.Clear();
			seen.Clear();
			Records.Clear();
			pendingLevel = null;
			Time.time = 0;
			PlayerPrefs.Unload();
			Application.loadedLevel = 0;
			Application.loadedLevelName = SceneNames[0];
		}

		/// <summary>Sends a message to every component of the object, as the engine does by name.</summary>
		public static void SendMessage(GameObject go, string method, object arg = null)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour m) m.Message(method, arg);
		}
	}

	internal class Invocation
	{
		static int counter;
		public MonoBehaviour target;
		public string method;
		public float time;
		public int order = counter++;
	}

	internal class CoroutineRun
	{
		public MonoBehaviour owner;
		public Stack<IEnumerator> stack = new Stack<IEnumerator>();
		public object wait;
		public bool bDone;
		public int startFrame;
		public float waitUntil;

		public bool Ready()
		{
			switch (wait)
			{
				case WaitForSeconds w: return Time.time + 0.0001f >= waitUntil;
				case WWW www: www.WaitDone(); return true;
				case Coroutine c: return c.run.bDone;
				default: return true;
			}
		}

		public void Step()
		{
			while (stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); bDone = true; return; }
				if (!more) { stack.Pop(); continue; }
				object current = top.Current;
				if (current is IEnumerator nested) { stack.Push(nested); continue; }
				wait = current;
				if (current is WaitForSeconds ws) waitUntil = Time.time + ws.seconds;
				return;
			}
			bDone = true;
		}
	}

	internal static class Messages
	{
		static Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();

		public static MethodInfo Find(Type type, string name)
		{
			if (cache.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsAbstract);
				if (found != null) break;
			}
			cache[(type, name)] = found;
			return found;
		}
	}
}
