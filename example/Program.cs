/*
 * Main installs the scenes through Scenes.Start, then passes each non-empty input line, split on
 * spaces, to Run. Run turns the first word into one action: stepping frames (wait, key), setting
 * the Rickshaw controller's speed, delivering a message with SendMessage, or printing an object's
 * components by reflection. Only wait and key advance time; speed, send and show act at once,
 * between frames.
 */
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

// The start: loads scene 0 and runs frames from typed input, one command a line, until input ends or
// the game quits.
public static class Program
{
	public static void Main()
	{
		Scenes.Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0)
			{
				Run(words);
			}
		}
	}

	static void Run(string[] words)
	{
		string arg = words.Length > 1 ? words[1] : null;
		GameObject obj = arg == null ? null : GameObject.Find(arg);
		GameObject rickshaw = GameObject.Find("Rickshaw");
		KeyCode key;
		float value;
		// TryParse fails on a null argument, so a command with no argument never counts as a
		// number; the invariant culture makes "wait 0.5" parse the same under any locale.
		bool number = float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
		if (words[0] == "wait" && number)
		{
			Wait(value);
		}
		else if (words[0] == "key" && Enum.TryParse(arg, out key))
		{
			Engine.Step(0.02f, key);
		}
		else if (words[0] == "speed" && number && rickshaw != null)
		{
			rickshaw.GetComponent<RCCCarControllerV2>().speed = value;
		}
		else if (words[0] == "send" && words.Length > 2 && obj != null)
		{
			Send(obj, words[2], words.Length > 3 ? words[3] : null);
		}
		else if (words[0] == "show" && obj != null)
		{
			Show(obj);
		}
		else if (words[0] == "speed" && number || (words[0] == "send" || words[0] == "show") && arg != null && obj == null)
		{
			Console.WriteLine("No object " + (number ? "Rickshaw" : arg));
		}
		else
		{
			Console.WriteLine("Unknown command: " + string.Join(" ", words));
		}
	}

	// Runs seconds of game in steps of 0.02 s.
	public static void Wait(float seconds)
	{
		// The count is rounded, so "wait 1" runs 50 frames; the loop also stops early once the
		// game quits.
		for (int n = (int)Math.Round(seconds / 0.02f); n > 0 && !Engine.quit; n--)
		{
			Engine.Step(0.02f);
		}
	}

	// A button's click, or a physics trigger with the other object's Collider.
	public static void Send(GameObject obj, string message, string other)
	{
		GameObject with = other == null ? null : GameObject.Find(other);
		if (other != null && with == null)
		{
			Console.WriteLine("No object " + other);
			return;
		}
		// With no other object the argument is null, and Engine.Call drops it for handlers that
		// take no parameter.
		obj.SendMessage(message, with == null ? null : with.GetComponent<Collider>());
	}

	static void Show(GameObject obj)
	{
		Console.WriteLine(obj.name + (obj.activeInHierarchy ? " active" : " inactive") + " at " + obj.transform.position + " angles " + obj.transform.eulerAngles);
		foreach (Component c in obj.GetComponents<Component>())
		{
			Console.Write("  " + c.GetType().Name + ":");
			foreach (FieldInfo f in c.GetType().GetFields())
			{
				object value = f.GetValue(c);
				// Skips fields declared on Component and Object themselves, such as gameObject and
				// name.
				if (f.DeclaringType != typeof(Component) && f.DeclaringType != typeof(UnityEngine.Object))
				{
					Console.Write(" " + f.Name + "=" + (value is UnityEngine.Object ? ((UnityEngine.Object)value).name : value));
				}
			}
			Console.WriteLine();
		}
	}
}
