// The console start: plays the host's part for the game (loads the first scene, runs frames,
// delivers taps and keys from standard input, prints the screen as text).
using System;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Frames run after each command so that taps, typed text and key presses take effect before
	/// the next command reads the screen.
	/// </summary>
	const int FRAMES_AFTER_COMMAND = 2;

	public static void Main(string[] args)
	{
		EngineHost.Start("IntroGUI");
		// One frame runs before any input is read, so the first scene has started before the first
		// command.
		EngineHost.RunFrame();

		string line;
		while (!EngineHost.QuitRequested && null != (line = Console.ReadLine()))
		{
			line = line.Trim();
			if (line.Length == 0)
				continue;
			Console.WriteLine("> " + line);
			// The line splits into at most two parts, so in "type lbNickName two words" the rest
			// stays "two words".
			string[] words = line.Split(new char[] { ' ' }, 2);
			string rest = words.Length > 1 ? words[1] : "";
			switch (words[0])
			{
				case "tap": Tap(rest); break;
				case "type": Type(rest); break;
				case "key":
					if (rest == "escape")
						EngineHost.PressKey(KeyCode.Escape);
					else
						Console.WriteLine("unknown key: " + rest);
					break;
				// Invariant culture reads "0.5" the same on every locale.
				case "wait": EngineHost.RunSeconds(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture)); break;
				case "look": Look(); break;
				// Quit returns at once and runs no further frames.
				case "quit": return;
				default: Console.WriteLine("commands: tap NODE, type NODE TEXT, key escape, wait SECONDS, look, quit"); break;
			}
			for (int i = 0; i < FRAMES_AFTER_COMMAND && !EngineHost.QuitRequested; ++i)
				EngineHost.RunFrame();
		}
	}

	static void Tap(string name)
	{
		// GameObject.Find sees only active nodes; other names are tried as host GUI button texts.
		GameObject go = GameObject.Find(name);
		if (null != go)
			UICamera.Tap(go);
		else if (EngineHost.GuiTexts.Contains(name))
			EngineHost.ClickGuiButton(name);
		else
			Console.WriteLine("no such node: " + name);
	}

	static void Type(string rest)
	{
		string[] words = rest.Split(new char[] { ' ' }, 2);
		GameObject go = GameObject.Find(words[0]);
		// The text is written straight into the label, where the nickname check reads it; with no
		// text given, the label is emptied.
		UILabel label = null == go ? null : go.GetComponent<UILabel>();
		if (null == label)
			Console.WriteLine("no such input: " + words[0]);
		else
			label.text = words.Length > 1 ? words[1] : "";
	}

	static void Look()
	{
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
		{
			Transform parent = label.transform.parent;
			Console.WriteLine("  " + (null == parent ? "" : parent.name + "/") + label.gameObject.name + ": " + label.text);
		}
		foreach (string text in EngineHost.GuiTexts)
			Console.WriteLine("  [popup] " + text);
	}
}
