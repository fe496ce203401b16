// The host's part, what the engine's player and the device do: it builds the game's scenes
// (Scenes.cs), runs frames of 0.02 s and reads typed commands, one a line, until the input ends.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		// Register has to run before any load, because it fills Engine.levels and the builders,
		// and LoadNow only logs an error and loads nothing for a name that is not in the build
		// list.
		Scenes.Register();
		// Prefs are read before the first scene is built, so its scripts see the saved values; the
		// call also names the file that PlayerPrefs.Save writes at the end, even when the file
		// does not exist yet.
		Engine.LoadPrefs("PlayerPrefs.txt");
		Engine.LoadNow(args.Length > 0 ? args[0] : "splash");
		// One frame lets the new scene's scripts run Start before the first command arrives.
		Engine.Frame();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] word = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines that start with # are skipped.
			if (word.Length == 0 || word[0].StartsWith("#"))
				continue;
			try
			{
				string error = Run(word);
				if (error != null)
					Console.WriteLine("? " + error);
			}
			catch (ArgumentException e)
			{
				Console.WriteLine("? " + e.Message);
			}
			catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
			{
				Console.WriteLine("? usage: " + line);
			}
		}
		// The engine saves PlayerPrefs when the player quits.
		PlayerPrefs.Save();
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same way on any machine.
	/// </summary>
	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static GameObject Find(string name)
	{
		GameObject g = GameObject.Find(name);
		if (g == null)
			throw new ArgumentException("no active object named " + name);
		return g;
	}

	/// <summary>Runs one command; returns what is wrong with it, or null.</summary>
	public static string Run(string[] word)
	{
		switch (word[0])
		{
			case "load":
				Engine.LoadNow(word[1]);
				Engine.Frame();
				return null;
			case "wait":
				Engine.Run(Number(word[1]));
				return null;
			case "call":
				// An optional fourth word is sent to the method as a float argument; without one,
				// null is sent.
				object value = word.Length > 3 ? (object)Number(word[3]) : null;
				// Send counts the components that have the method, so 0 means no script on that
				// object has it.
				return Engine.Send(Find(word[1]), word[2], value) == 0 ? word[1] + " has no method " + word[2] : null;
			case "set":
				GameObject control = Find(word[1]);
				if (control.GetComponent<UISlider>() != null)
					control.GetComponent<UISlider>().value = Number(word[2]);
				else if (control.GetComponent<UIToggle>() != null)
					control.GetComponent<UIToggle>().value = word[2] == "on" || word[2] == "1";
				else
					return word[1] + " is no slider or toggle";
				// Setting value alone notifies nobody, so the methods that the scene wires are
				// sent next; for example, "set volumeSlider 0.5" sends setValueSlider and then
				// audioChanged.
				if (Scenes.onChange.ContainsKey(word[1]))
					foreach (string method in Scenes.onChange[word[1]])
						control.SendMessage(method);
				return null;
			case "key":
				// The name must match a KeyCode member; "key W 0.5" holds W for 25 frames. The
				// extra frame after release lets scripts see GetKeyUp, because released is cleared
				// at the end of each frame.
				KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), word[1]);
				Engine.Press(key);
				Engine.Run(Number(word[2]));
				Engine.Release(key);
				Engine.Frame();
				return null;
			case "pad":
				GameObject pad = Find(word[1]);
				Vector2 delta = new Vector2(Number(word[2]), Number(word[3]));
				pad.SendMessage("startTouch");
				// "pad Joystick1 1 0 0.5" gives 0.5 / 0.02 = 25 frames, and each of them gets
				// OnJoystick with (1, 0) between startTouch and stopTouch.
				for (int i = (int)Math.Round(Number(word[4]) / Engine.step); i > 0; i--)
				{
					pad.SendMessage("OnJoystick", delta);
					Engine.Frame();
				}
				pad.SendMessage("stopTouch");
				return null;
			case "touch":
			case "leave":
				Engine.Touch(Find(word[1]), Find(word[2]), word[0] == "touch");
				return null;
			case "ground":
				// "on" makes the controller grounded; any other word leaves it in the air.
				Find(word[1]).GetComponent<CharacterController>().isGrounded = word[2] == "on";
				return null;
			case "show":
				foreach (GameObject g in Engine.Objects())
					Console.WriteLine(g.name + ": " + string.Join(", ", Engine.Components(g).Select(c => c.Describe()).Where(d => d != null)));
				return null;
			case "prefs":
				foreach (string pref in Engine.Prefs())
					Console.WriteLine(pref);
				return null;
		}
		return "unknown command " + word[0];
	}
}
