// The host example: does the engine's part to start the game. It registers the "_UI" and
// "_ObjectiveManager" resources and level "Main", loads it, then runs frames for typed commands:
// key, click NAME, set NAME VALUE, wait SECONDS.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	const float Frame = 0.02f;

	static void Main()
	{
		Engine.RegisterResource("_UI", Engine.Prefab(GamePrefabs.BuildUI));
		Engine.RegisterResource("_ObjectiveManager", Engine.Prefab(GamePrefabs.BuildObjectiveManager));
		Engine.RegisterLevel("Main", () => new GameObject("Open Title").AddComponent<OpenView>().id = ViewId.Title);
		Application.LoadLevel("Main");
		Engine.Run(2 * Frame, Frame);
		Console.WriteLine("save file: " + SessionUtility.SaveFile);
		Print();

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			Console.WriteLine("> " + line);
			var error = Command(words[0], string.Join(" ", words.Skip(1)));
			if (error != null) Console.WriteLine(error);
			Print();
		}
	}

	static string Command(string verb, string rest)
	{
		var name = rest;
		var value = string.Empty;
		if (verb == "set" && rest.Contains(' '))
		{
			name = rest.Substring(0, rest.LastIndexOf(' '));
			value = rest.Substring(rest.LastIndexOf(' ') + 1);
		}
		switch (verb)
		{
			case "key":
				Engine.SetAnyKey(true);
				Engine.Step(Frame);
				Engine.SetAnyKey(false);
				break;
			case "click":
				var button = Controls<Button>().FirstOrDefault(b => b.name == name);
				if (!button) return "no active button named " + name;
				button.onClick.Invoke();
				break;
			case "set":
				var slider = Controls<Slider>().FirstOrDefault(s => s.name == name);
				var toggle = Controls<Toggle>().FirstOrDefault(t => t.name == name);
				float number;
				bool flag;
				if (slider && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) slider.value = number;
				else if (toggle && bool.TryParse(value, out flag)) toggle.isOn = flag;
				else return "no active slider or toggle named " + name + " that takes " + value;
				break;
			case "wait":
				float seconds;
				if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) return "wait takes seconds";
				Engine.Run(seconds, Frame);
				break;
			default:
				return "unknown command " + verb + " (key, click NAME, set NAME VALUE, wait SECONDS)";
		}
		Engine.Run(2 * Frame, Frame);
		return null;
	}

	static GameView[] OpenViews()
	{
		return UI.Instance.GetComponentsInChildren<GameView>().Where(v => v.IsOpen).ToArray();
	}

	static T[] Controls<T>() where T : Component
	{
		return OpenViews().SelectMany(v => v.root.GetComponentsInChildren<T>()).ToArray();
	}

	static void Print()
	{
		Console.WriteLine("level: " + Application.loadedLevelName);
		foreach (var view in OpenViews())
		{
			Console.WriteLine("view: " + view.id);
			foreach (var button in view.root.GetComponentsInChildren<Button>()) Console.WriteLine("  button " + button.name);
			foreach (var label in view.root.GetComponentsInChildren<Text>()) Console.WriteLine("  label " + label.name + ": " + label.text);
			foreach (var slider in view.root.GetComponentsInChildren<Slider>()) Console.WriteLine("  slider " + slider.name + ": " + slider.value);
			foreach (var toggle in view.root.GetComponentsInChildren<Toggle>()) Console.WriteLine("  toggle " + toggle.name + ": " + toggle.isOn);
		}
	}
}
