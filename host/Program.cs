// The start example: does Unity's part for the game (the first scene's object, the frame loop, the user's taps, keys
// and swipes) and prints what the screens show.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FairyGUI;
using UnityEngine;

public static class Program
{
	const float FrameStep = 1f / 30f;
	static readonly List<string> logs = new List<string>();
	static TextWriter output;
	static bool listening;

	// Input, one command a line: frames N | tap <button> [n] | type <input> [text] | seed N | key <KeyCode> down|up | swipe left|right|up|down |
	// focus on|off | pause on|off. The save folder is the first argument, else GAME_SAVE_DIR, else "save" beside the exe.
	// The gift codes that the redeem server holds are read from the file GAME_GIFT_CODES names, else giftcodes.txt beside the exe.
	static void Main(string[] args)
	{
		TextWriter stdout = Console.Out;
		// What the stand-ins write to the console goes to standard error; the logs come here through the log event.
		Console.SetOut(Console.Error);
		AddGiftCodes(Environment.GetEnvironmentVariable("GAME_GIFT_CODES") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "giftcodes.txt"));
		Start(args.Length > 0 ? args[0]
			: Environment.GetEnvironmentVariable("GAME_SAVE_DIR") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "save"));
		string line;
		// The input ends, or the game quits (Application.Quit).
		while (!EngineLoop.HasQuit && (line = Console.In.ReadLine()) != null)
		{
			stdout.Write(Command(line));
			stdout.Flush();
		}
		EngineLoop.Quit();
		Environment.Exit(0);
	}

	// Builds the first scene's object with the game's start class, saving into saveDir.
	public static void Start(string saveDir)
	{
		Application.persistentDataPath = saveDir;
		BXSaveUtil.PACKAGE_RESOURCE_SOURCE_PATH = Application.persistentDataPath + "/rms/";
		// The stand-ins of the maker's servers, on this machine; the game's HTTP requests go to them.
		BestHTTP.HTTPManager.ServerBase = Servers.HttpServer.Start();
		if (!listening) Application.logMessageReceived += (text, stack, type) => logs.Add(type == LogType.Log ? text : type + ": " + text);
		listening = true;
		logs.Clear();
		new GameObject("GameStart").AddComponent<GameStart>();
	}

	// One code a line: code | description | uses in all | rewards as type,count,type,count...; # starts a comment.
	static void AddGiftCodes(string file)
	{
		if (!File.Exists(file)) return;
		foreach (string line in File.ReadAllLines(file).Where(l => l.Trim().Length > 0 && !l.TrimStart().StartsWith("#")))
		{
			string[] cells = line.Split('|').Select(c => c.Trim()).ToArray();
			Servers.GiftCodeServer.Add(cells[0], cells[1], int.Parse(cells[2]), cells[3].Split(',').Select(int.Parse).ToArray());
		}
	}

	// Runs one command line and returns what the host prints after it.
	public static string Command(string line)
	{
		string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return "";
		output = new StringWriter();
		output.WriteLine("> " + line.Trim());
		try { Run(words); }
		catch (Exception e) { output.WriteLine("! " + e.Message); }
		Print();
		return output.ToString();
	}

	static void Run(string[] w)
	{
		switch (w[0])
		{
			case "frames":
				for (int i = int.Parse(w[1]); i > 0 && !EngineLoop.HasQuit; i--) EngineLoop.Step(FrameStep);
				break;
			case "tap":
				Tap(w[1], w.Length > 2 ? int.Parse(w[2]) : 0);
				break;
			case "type":
				TypeText(w[1], string.Join(" ", w.Skip(2)));
				break;
			case "seed":
				UnityEngine.Random.InitState(int.Parse(w[1]));
				break;
			case "key":
				Input.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true), w[2] == "down");
				break;
			case "swipe":
				Swipe(w[1]);
				break;
			case "focus":
				EngineLoop.SetFocus(w[1] == "on");
				break;
			case "pause":
				EngineLoop.SetPause(w[1] == "on");
				break;
			default:
				throw new ArgumentException("unknown command " + w[0]);
		}
	}

	// The shown windows under GRoot, topmost first.
	static IEnumerable<GObject> Shown()
	{
		GObject[] all = GRoot.inst.GetChildren();
		return all.Select((o, i) => new { o, i }).Where(x => x.o.visible)
			.OrderByDescending(x => x.o.sortingOrder).ThenByDescending(x => x.i).Select(x => x.o);
	}

	static IEnumerable<GObject> Visible(GObject o)
	{
		yield return o;
		GComponent c = o as GComponent;
		if (c == null) yield break;
		foreach (GObject child in c.GetChildren())
			if (child.visible)
				foreach (GObject d in Visible(child)) yield return d;
	}

	// A button, or another object that listens to clicks (a list row, a bare hit area).
	static bool Tappable(GObject o) { return o is GButton || (o is GComponent || o is GGraph) && !o.onClick.isEmpty; }

	// As the stage delivers a tap: onClick on the button, then bubbling up through its parents.
	static void Tap(string name, int index)
	{
		// A tap comes in the next frame, after what the last frame showed has run its Start.
		EngineLoop.RunStarts();
		GObject button = Shown().SelectMany(Visible).Where(b => b.name == name && Tappable(b)).Skip(index).FirstOrDefault();
		if (button == null) throw new ArgumentException("no shown button " + name);
		for (GObject o = button; o != null; o = o.parent)
			if (!o.touchable) throw new ArgumentException(name + " is not touchable");
		for (GObject o = button; o != null && !(o is GRoot); o = o.parent)
		{
			try { o.onClick.Call(); }
			catch (Exception e) { Debug.LogException(e); }
		}
	}

	// Types the text into the shown text input of that name, as the keyboard would.
	static void TypeText(string name, string text)
	{
		GTextInput input = Shown().SelectMany(Visible).OfType<GTextInput>().FirstOrDefault(i => i.name == name);
		if (input == null) throw new ArgumentException("no shown input " + name);
		input.text = text;
	}

	// A finger goes down mid-screen, drags 100 pixels (screen y grows upward) and lifts.
	static void Swipe(string direction)
	{
		Vector2 start = new Vector2(Screen.width / 2f, Screen.height / 2f);
		Vector2 move = direction == "left" ? Vector2.left : direction == "right" ? Vector2.right
			: direction == "up" ? Vector2.up : direction == "down" ? Vector2.down : throw new ArgumentException("no direction " + direction);
		FingerGestures.RaiseFingerDown(0, start, null);
		FingerGestures.RaiseDrag(ContinuousGesturePhase.Started, start);
		FingerGestures.RaiseDrag(ContinuousGesturePhase.Updated, start + move * 100f);
		FingerGestures.RaiseDrag(ContinuousGesturePhase.Ended, start + move * 100f);
	}

	static void Print()
	{
		FUIManager ui = FUIManager.Instance;
		output.WriteLine("interface: " + (ui != null ? ui.GetCurInterface().ToString() : "none"));
		foreach (GObject shown in Shown())
		{
			FUIWindowBase window = shown.displayObject.gameObject.GetComponent<FUIWindowBase>();
			bool popup = window != null && SingletonManagerBase<FUIPopupManager>.GetInstance().GetWindowById<FUIWindowBase>(window.Id) == window;
			output.WriteLine((popup ? "popup " : "window ") + (window != null ? window.Id.ToString() : shown.GetType().Name));
			foreach (GObject o in Visible(shown).Skip(1))
			{
				GButton b = o as GButton;
				if (b != null) output.WriteLine("  [" + b.name + "]" + (string.IsNullOrEmpty(b.title) ? "" : " " + Flat(b.title)));
				// A tappable row shows its name and the named images that it shows (a check mark).
				else if (Tappable(o)) output.WriteLine("  [" + o.name + "]" + string.Concat((o is GComponent ? ((GComponent)o).GetChildren() : new GObject[0])
					.Where(i => i is GImage && i.visible && !System.Text.RegularExpressions.Regex.IsMatch(i.name, "^n[0-9]+$")).Select(i => " " + i.name)));
				else if (o is GTextField && !string.IsNullOrEmpty(o.text) && !(o.name == "title" && o.parent is GButton))
					output.WriteLine("  " + o.name + ": " + Flat(o.text));
			}
		}
		foreach (string log in logs) output.WriteLine("log: " + Flat(log));
		logs.Clear();
	}

	static string Flat(string text) { return (text ?? "").Replace("\r", "").Replace("\n", " / "); }
}
