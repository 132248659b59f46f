// The start: does the engine's part for the game in src/. It fills the scene registry, loads the main menu, then
// reads one command a line from standard input and runs one frame (1/60 s) after each. README.md lists the commands.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program
{
	public const float FrameTime = 1 / 60f;

	public static void Main()
	{
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Do(line);
		if (!Engine.quit) Application.Quit();
	}

	public static void Start()
	{
		Engine.Reset();
		Scenes.Register();
		Application.LoadLevel("MainMenu");
		Wait(0.1f);
	}

	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / FrameTime); i++)
			Engine.Frame(FrameTime);
	}

	/// Runs one command, then one frame (wait runs its own frames).
	public static void Do(string line)
	{
		string[] w = line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		try
		{
			switch (w[0])
			{
				case "send": Get(w[1]).SendMessage(w[2], w.Length > 3 ? Argument(w[3]) : null); break;
				case "text": Get(w[1]).GetComponent<UILabel>().text = string.Join(" ", w.Skip(2)); break;
				case "mouse": Engine.Mouse(float.Parse(w[1]), float.Parse(w[2])); break;
				case "key": Engine.Press(Enum.Parse<KeyCode>(w[1], true)); break;
				case "touch": Engine.Contact(Get(w[1]), Get(w[2])); break;
				case "wait": Wait(float.Parse(w[1])); return;
				case "show": Show(); break;
				case "quit": Application.Quit(); return;
				default: Console.WriteLine("? commands: send, text, mouse, key, touch, wait, show, quit"); return;
			}
		}
		catch (Exception e)
		{
			Console.WriteLine("? " + e.Message);
			return;
		}
		Engine.Frame(FrameTime);
	}

	static GameObject Get(string name) => Engine.Find(name) ?? throw new ArgumentException("no object " + name);

	// An int, the name of a live object (passed as that object), or else the text itself.
	static object Argument(string text) => int.TryParse(text, out int n) ? n : (object)Engine.Find(text) ?? text;

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName + ", time scale " + Time.timeScale);
		foreach (var g in Engine.Live.Where(g => g.transform.parent == null))
			Show(g, "");
	}

	static void Show(GameObject g, string indent)
	{
		if (!g.activeSelf) return;
		var parts = new List<string>();
		var label = g.GetComponent<UILabel>();
		var sprite = g.GetComponent<UISprite>();
		var slider = g.GetComponent<UISlider>();
		var toggle = g.GetComponent<UIToggle>();
		var audio = g.GetComponent<AudioSource>();
		var animator = g.GetComponent<Animator>();
		if (label != null) parts.Add("text \"" + label.text + "\"");
		if (sprite != null && sprite.enabled) parts.Add("sprite " + sprite.spriteName);
		if (slider != null) parts.Add("value " + slider.value.ToString("0.00"));
		if (toggle != null) parts.Add(toggle.value ? "on" : "off");
		if (audio != null && audio.isPlaying) parts.Add("playing " + audio.clip.name);
		if (animator != null && animator.On.Any()) parts.Add("animator " + string.Join("+", animator.On));
		Console.WriteLine(indent + g.name + (g.tag == "Untagged" ? "" : " [" + g.tag + "]") + " " + g.transform.position
			+ (parts.Count > 0 ? ": " + string.Join(", ", parts) : ""));
		foreach (Transform child in g.transform)
			Show(child.gameObject, indent + "  ");
	}
}
