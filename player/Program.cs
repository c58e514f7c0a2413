// The start program: settings from the command line or environment, the local stand-in service, scene 0,
// then one typed command per line as a user's taps and typing, with frames played between them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using Vuforia;

public static class App
{
	public static StandInService.LocalService service;

	public const string Help = @"commands:
  tap <button>           tap a button by its name or label (tap <button> #2 for the second)
  type <field> <text>    type into a field       pick <dropdown> <option>   pick in a dropdown
  toggle <name>          flip a toggle           swipe left|right           swipe the pack page
  back                   the device's back key   wait <seconds>             let time pass
  see <target>           the AR camera sees a target        lose <target>   the camera loses it
  date <yyyy-mm-dd>      pick a date in the open date picker (date cancel to cancel it)
  focus                  the app regains focus   show                       what the screen shows
  state                  the menu state          quit";

	/// <summary>Reads --name value / --flag settings, starts the stand-in service, builds scene 0 and plays a second.</summary>
	public static void Boot(string[] args)
	{
		// The scripts read dates as the device prints them: month/day/year with leading zeros.
		System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
		for (int i = 0; i < args.Length; i++)
		{
			if (!args[i].StartsWith("--")) continue;
			string key = args[i].Substring(2);
			bool flag = i + 1 >= args.Length || args[i + 1].StartsWith("--");
			// "--debug --language French" gives debug=true and language=French; a name followed by
			// nothing or by another "--" name is a flag set to "true", so a value cannot start
			// with "--". Words without "--" are skipped.
			StandIn.Settings[key] = flag ? "true" : args[++i];
		}
		StandIn.bVerbose = StandIn.Setting("verbose", "false") == "true";
		if (StandIn.Setting("service", "") == "")
		{
			// A service started by an earlier Boot is reused; its URL is recorded so Scenes.Build
			// points the account service at it.
			if (service == null) service = StandInService.LocalService.Start();
			StandIn.Settings["service"] = service.BaseUrl;
		}
		StandIn.SceneBuilder = Scenes.Build;
		StandIn.OnScreen = () => Visible().Select(v => v.Item1);
		StandIn.LoadScene("UI");
		// One second of frames lets the scene's startup run before the first command.
		StandIn.RunFor(1f);
	}

	public static void Main(string[] args)
	{
		// Checked before Boot, so --help starts no service.
		if (args.Contains("--help")) { Console.WriteLine("usage: Player [--language French] [--location 51.5,-0.1] [--ip 81.2.69.1] [--screen 2048x1536] [--debug] [--retailer] [--data DIR] [--service URL] [--verbose]\n" + Help); return; }
		Boot(args);
		Console.WriteLine(Help);
		Show();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Only this loop knows quit; passed to Do it is an unknown command. End of input also
			// ends the loop.
			if (line.Trim() == "quit") break;
			Do(line);
		}
		// Null when --service named an outside service, as none was started here.
		service?.Stop();
	}

	/// <summary>Runs one command, then plays a second of frames (but for wait, show and state).</summary>
	public static void Do(string line)
	{
		// Only the first space splits: "type Email a b" gives command "type" and rest "Email a b".
		string[] words = line.Trim().Split(' ', 2);
		string cmd = words[0].ToLowerInvariant();
		string rest = words.Length > 1 ? words[1].Trim() : "";
		bool played = false;
		switch (cmd)
		{
			case "": return;
			case "tap": Tap(rest); break;
			case "type":
				{
					string[] parts = SplitTarget(rest);
					InputField field = Find<InputField>(parts[0]);
					if (field == null) { Say("no field " + parts[0]); return; }
					field.text = parts[1];
					// Setting text does not raise onEndEdit, where the account fields listen, so
					// it is raised by hand with the typed text.
					field.onEndEdit.Invoke(parts[1]);
					break;
				}
			case "pick":
				{
					string[] parts = SplitTarget(rest);
					Dropdown dropdown = Find<Dropdown>(parts[0]);
					int index = dropdown == null ? -1 : dropdown.options.FindIndex(o => o.text.Equals(parts[1], StringComparison.OrdinalIgnoreCase));
					if (index < 0) { Say("no dropdown option " + rest); return; }
					dropdown.value = index;
					break;
				}
			case "toggle":
				{
					Toggle toggle = Find<Toggle>(rest);
					if (toggle == null) { Say("no toggle " + rest); return; }
					toggle.isOn = !toggle.isOn;
					break;
				}
			// Anything but "right", including nothing, swipes left.
			case "swipe": Swipe(rest == "right" ? 1 : -1); break;
			case "back": StandIn.AllObjects(false).Select(g => g.GetComponent<BackButtonNavigation>()).First(b => b != null).ChangeState(); break;
			case "wait": StandIn.RunFor(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture)); played = true; break;
			case "see": ARCameraStandIn.See(rest); break;
			case "lose": ARCameraStandIn.Lose(rest); break;
			case "date":
				if (rest == "cancel") NativePicker.Instance.Cancel();
				else NativePicker.Instance.PickDate(DateTime.ParseExact(rest, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
				break;
			case "focus":
				// The list is copied first, as a focus handler may add or remove objects while the
				// loop runs.
				foreach (GameObject go in StandIn.AllObjects(false).ToList()) StandIn.SendMessage(go, "OnApplicationFocus", true);
				break;
			// These return before the trailing second, so showing or asking for state lets no time
			// pass.
			case "show": Show(); return;
			case "state": Say("state: " + MenuStates.MS.currentState); return;
			case "help": Say(Help); return;
			default: Say("unknown command: " + cmd + " (help lists them)"); return;
		}
		if (!played) StandIn.RunFor(1f);
	}

	static void Say(string text) { StandIn.Output.WriteLine(text); }

	static string[] SplitTarget(string rest)
	{
		// The target is the longest leading name that exists; what follows is the value.
		string[] words = rest.Split(' ');
		// n stops at 1, so at least one word is left as the value: "type Confirm Email Field x"
		// fills "Confirm Email Field" with "x".
		for (int n = words.Length - 1; n >= 1; n--)
		{
			string name = string.Join(" ", words.Take(n));
			if (StandIn.AllObjects(false).Any(g => g.name.Equals(name, StringComparison.OrdinalIgnoreCase)))
				return new[] { name, string.Join(" ", words.Skip(n)) };
		}
		// With a single word the loop does not run and the value is empty.
		return new[] { words[0], string.Join(" ", words.Skip(1)) };
	}

	static T Find<T>(string name) where T : Component
	{
		// Objects of that name without a T are passed over, so a same-named label does not hide
		// the field.
		return StandIn.AllObjects(false).Where(g => g.name.Equals(name, StringComparison.OrdinalIgnoreCase)).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
	}

	/// <summary>Active buttons, in screen order, by object name or by the text they show.</summary>
	static void Tap(string rest)
	{
		int nth = 1;
		int hash = rest.LastIndexOf(" #");
		// "tap OK #2" presses the second matching button.
		if (hash > 0 && int.TryParse(rest.Substring(hash + 2), out nth)) rest = rest.Substring(0, hash);
		// Exact matches by name or own text come first, in screen order; only if none match does
		// part of a shown text count, and names are never matched in part.
		List<Button> matches = Visible().Select(v => v.Item1.GetComponent<Button>()).Where(b => b != null && b.enabled)
			.Where(b => b.name.Equals(rest, StringComparison.OrdinalIgnoreCase) || Texts(b.gameObject).Any(t => t.Equals(rest, StringComparison.OrdinalIgnoreCase))).ToList();
		if (matches.Count == 0)
			matches = Visible().Select(v => v.Item1.GetComponent<Button>()).Where(b => b != null && b.enabled && Texts(b.gameObject).Any(t => t.IndexOf(rest, StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
		if (matches.Count < nth) { Say("no button " + rest); return; }
		matches[nth - 1].onClick.Invoke();
	}

	static IEnumerable<string> Texts(GameObject go)
	{
		// A button inside another button keeps its own texts.
		Func<Component, bool> own = c =>
		{
			// The walk stops at go, so a Button on go itself does not disown its texts.
			for (Transform t = c.transform; t != null && t.gameObject != go; t = t.parent)
				if (t.GetComponent<Button>() != null) return false;
			return true;
		};
		// Image sprite names count as texts, except "blank", the plain button background.
		return go.GetComponentsInChildren<Text>().Where(c => own(c)).Select(t => t.text).Concat(go.GetComponentsInChildren<TextMeshProUGUI>().Where(c => own(c)).Select(t => t.text))
			.Concat(go.GetComponentsInChildren<Image>().Where(c => own(c)).Where(i => i.sprite != null && i.sprite.name != "blank").Select(i => i.sprite.name));
	}

	/// <summary>A drag across the screen on the active swipe area: the page scrolls and UISwipe turns the pack.</summary>
	static void Swipe(int direction)
	{
		UISwipe swipe = UnityEngine.Object.FindObjectOfType<UISwipe>();
		if (swipe == null) { Say("nothing to swipe here"); return; }
		// The drag is 1.5 times pageTurnDist: on the pack page's 200, the finger moves 300 pixels
		// from the centre.
		float start = Screen.width / 2f, end = start + direction * swipe.pageTurnDist * 1.5f;
		swipe.OnBeginDrag(new PointerEventData { position = new Vector2(start, 0) });
		swipe.OnDrag(new PointerEventData { position = new Vector2(end, 0) });
		swipe.OnEndDrag(new PointerEventData { position = new Vector2(end, 0) });
		// The scroll view follows the finger and snaps to the next page.
		PageScroll page = swipe.GetComponentInChildren<PageScroll>();
		// Swiping right (+1) turns the pager back one page; left turns it forward.
		if (page != null) page.ChangePage(-direction);
	}

	/// <summary>Prints the active panels with their texts, images, fields and buttons.</summary>
	public static void Show()
	{
		Say("== " + MenuStates.MS.currentState + " ==");
		foreach ((GameObject go, int depth) in Visible().ToList())
			Print(go, Math.Max(0, depth - 2));
	}

	/// <summary>What is on screen: active objects, and of a paged strip only the page its scroll is on.</summary>
	public static IEnumerable<(GameObject, int)> Visible()
	{
		// Parentless objects named with "(" are skipped, which hides the "(prefabs)" holder of
		// templates.
		foreach (GameObject root in StandIn.AllObjects(false).Where(g => g.transform.parent == null && !g.name.StartsWith("(")).ToList())
			foreach ((GameObject, int) item in Visible(root, 0))
				yield return item;
	}

	static IEnumerable<(GameObject, int)> Visible(GameObject go, int depth)
	{
		yield return (go, depth);
		Spawner spawner = go.GetComponent<Spawner>();
		// The pager's PageScroll sits on the strip's parent, as Scenes.Pager builds it.
		PageScroll scroll = spawner == null ? null : go.transform.parent.GetComponent<PageScroll>();
		int index = 0;
		// A strip without page objects (the gallery's) holds one item per page.
		bool flat = scroll != null && go.GetComponentsInChildren<DynamicCellSize>().Length == 0;
		foreach (Transform child in go.transform)
		{
			if (!child.gameObject.activeSelf) continue;
			bool page = flat || child.GetComponent<DynamicCellSize>() != null;
			// index counts only page children, so with pageIndex 1 only the second active page
			// shows; other children always show.
			if (scroll != null && page && index++ != scroll.pageIndex) continue;
			foreach ((GameObject, int) item in Visible(child.gameObject, depth + 1))
				yield return item;
		}
	}

	static void Print(GameObject go, int depth)
	{
		// A button's own Label is skipped because the button's line already shows its text.
		if (go.transform.parent != null && go.name == "Label" && go.transform.parent.GetComponent<Button>() != null) return;
		List<string> parts = new List<string>();
		foreach (Component c in go.GetComponentsInChildren<Component>().Where(c => c.gameObject == go))
		{
			switch (c)
			{
				case Text t when t.enabled && t.text != "": parts.Add("\"" + t.text.Replace("\n", " | ") + "\""); break;
				case TextMeshProUGUI t when t.enabled && t.text != "": parts.Add("\"" + t.text + "\""); break;
				case Image i when i.enabled && i.sprite != null && i.sprite.name != "blank": parts.Add("[image " + i.sprite.name + "]"); break;
				case Button b: parts.Add("[" + (Texts(go).FirstOrDefault(t => t != "") ?? go.name) + "]"); break;
				case InputField f: parts.Add("[field: " + f.text + "]"); break;
				case Toggle t: parts.Add(t.isOn ? "[x]" : "[ ]"); break;
				// A value past the option list prints as an empty choice.
				case Dropdown d: parts.Add("[" + (d.options.Count > d.value ? d.options[d.value].text : "") + " v]"); break;
			}
		}
		if (parts.Count > 0) Say(new string(' ', depth * 2) + go.name + ": " + string.Join(" ", parts));
	}
}
