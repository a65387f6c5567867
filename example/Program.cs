using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds the scenes, runs the frames and feeds in a player's commands, one
/// a line from standard input. The run ends at the end of input or when the game quits. The save is
/// kept in the file named by the first argument (player.prefs by default).
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		PlayerPrefs.path = args.Length > 0 ? args[0] : "player.prefs";
		Scenes.Register();
		Engine.Load("Title");
		Engine.Frame();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0) Command(words);
		}
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	public static void Command(params string[] w)
	{
		switch (w[0])
		{
			case "click": Click(w[1]); break;
			case "mouse": Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0); break;
			case "down": Input.Press(); Engine.Frame(); break;
			case "up": Input.Release(); Engine.Frame(); break;
			case "key": Input.PressKey(Enum.Parse<KeyCode>(w[1])); Engine.Frame(); break;
			case "wait": Engine.Run(Number(w[1])); break;
			case "load": Engine.Load(w[1]); Engine.Frame(); break;
			case "send":
				foreach (var b in Behaviours(w[1])) b.GetType().GetMethod(w[2])?.Invoke(b, null);
				break;
			case "set":
			case "get":
				var field = Behaviours(w[1]).Select(b => (b, f: b.GetType().GetField(w[2], BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)))
					.FirstOrDefault(p => p.f != null);
				if (field.f == null) Console.WriteLine("no field " + w[2] + " on " + w[1]);
				else if (w[0] == "set") field.f.SetValue(field.b, Convert.ChangeType(w[3], field.f.FieldType, CultureInfo.InvariantCulture));
				else Console.WriteLine(w[2] + " = " + field.f.GetValue(field.b));
				break;
			case "look":
				Console.WriteLine("in scene " + Application.loadedLevelName);
				Console.WriteLine("labels: " + string.Join(" | ", GUI.labels));
				Console.WriteLine("objects: " + string.Join(", ", Engine.Live().Where(g => g.transform.parent == null).GroupBy(g => g.name).Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key)));
				Console.WriteLine("enemies at: " + string.Join(", ", GameObject.FindGameObjectsWithTag("Enemy")
					.Select(e => Camera.main.WorldToScreenPoint(e.transform.position)).Select(p => (int)p.x + " " + (int)p.y)));
				break;
			default: Console.WriteLine("unknown command " + w[0]); break;
		}
	}

	static MonoBehaviour[] Behaviours(string name)
	{
		var go = Engine.Named(name);
		if (go == null) Console.WriteLine("no object " + name);
		return go == null ? new MonoBehaviour[0] : go.GetComponents<MonoBehaviour>();
	}

	// Points at the active button with that id, presses, runs a frame, releases, runs a frame.
	static void Click(string id)
	{
		var button = Engine.Live().Select(g => g.GetComponent<ButtonId>()).FirstOrDefault(b => b != null && b.id == id);
		if (button == null) { Console.WriteLine("no button " + id); return; }
		var p = Camera.main.WorldToScreenPoint(button.transform.position);
		Input.mousePosition = new Vector3(p.x, p.y, 0);
		Input.Press();
		Engine.Frame();
		Input.Release();
		Engine.Frame();
	}
}
