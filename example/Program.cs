using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part. It loads home, then runs frames from the commands it reads, one a line.
/// </summary>
public static class Program {
	const string Usage = "expected: tap X Y | click NAME | key escape | send NAME METHOD | wait SECONDS | show NAME | quit";

	public static void Main() {
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			Run(line);
	}

	public static void Start() {
		Scenes.Register();
		Engine.Load("home");
		Engine.Step();
	}

	public static void Run(string line) {
		var words = line.Trim().Split(' ', 2);
		string rest = words.Length > 1 ? words[1].Trim() : "";
		int cut = rest.LastIndexOf(' ');
		var tap = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float x = 0, y = 0, seconds;
		GameObject g;
		switch (words[0]) {
		case "tap" when tap.Length == 2 && Number(tap[0], out x) && Number(tap[1], out y):
			Input.mouseDown = true;
			Input.mousePosition = new Vector3(x, y);
			Engine.Step();
			return;
		case "click" when (g = Find(rest)) != null && g.activeInHierarchy:
			g.SendMessage("OnMouseDown");
			g.SendMessage("OnMouseUp");
			Engine.Step();
			return;
		case "key" when rest == "escape":
			Input.key = KeyCode.Escape;
			Engine.Step();
			return;
		case "send" when cut > 0 && (g = Find(rest.Substring(0, cut))) != null:
			g.SendMessage(rest.Substring(cut + 1));
			Engine.Step();
			return;
		case "wait" when Number(rest, out seconds):
			for (int i = 0; i < Math.Round(seconds / 0.02f) && !Engine.quit; i++) Engine.Step();
			return;
		case "show" when (g = Find(rest)) != null:
			Show(g);
			return;
		}
		Console.WriteLine(Usage);
	}

	static bool Number(string s, out float value) => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

	// The active object of that name, else any.
	static GameObject Find(string name) =>
		Engine.objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();

	// The active flag and position, then each component's state: public fields and properties.
	static void Show(GameObject g) {
		Console.WriteLine(g.name + " active=" + g.activeInHierarchy + " position=" + g.transform.position);
		foreach (var c in g.GetComponents<Component>()) {
			var line = c.GetType().Name;
			for (var t = c.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var m in t.GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					if (m is FieldInfo f) line += " " + f.Name + "=" + Text(f.GetValue(c));
					else if (m is PropertyInfo p && p.GetIndexParameters().Length == 0) line += " " + p.Name + "=" + Text(p.GetValue(c));
			Console.WriteLine("  " + line);
		}
	}

	static string Text(object v) => v is UnityEngine.Object o ? o.name
		: v is IEnumerable e && v is not string ? "[" + string.Join(", ", e.Cast<object>().Select(Text)) + "]"
		: v?.ToString() ?? "null";
}
