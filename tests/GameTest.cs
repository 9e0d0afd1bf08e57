using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Lays scenes out through the example's builder and steps the loop as the example does.
public abstract class GameTest
{
	protected readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(output);
		Engine.quit = false;
	}

	// Starts the game at the menu, whose first frame starts the ad SDKs, then opens the scene.
	protected static void Open(int scene, Action<MainMenu> ids = null)
	{
		Scenes.Start();
		if (ids != null)
		{
			ids(Find("MainMenu").GetComponent<MainMenu>());
		}
		Engine.Step(0.02f);
		if (scene > 0)
		{
			Engine.Load(scene);
			Engine.Step(0.02f);
		}
	}

	protected static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	protected static T Get<T>(string name)
	{
		return Find(name).GetComponent<T>();
	}

	protected static void Send(string name, string message, string other = null)
	{
		Program.Send(Find(name), message, other);
	}

	protected static void Wait(float seconds)
	{
		Program.Wait(seconds);
	}

	// Stops at both stations of route i, with the passenger boarding between.
	protected static void Deliver(int i)
	{
		Get<RCCCarControllerV2>("Rickshaw").speed = 0f;
		Send("Start" + i, "OnTriggerStay", "Rickshaw");
		Wait(0.1f);
		Send("Passenger" + i, "OnTriggerEnter", "Rickshaw");
		Send("End" + i, "OnTriggerStay", "Rickshaw");
		Wait(0.1f);
	}

	protected int Count(string line)
	{
		return Regex.Matches(output.ToString(), "^" + Regex.Escape(line) + "\r?$", RegexOptions.Multiline).Count;
	}
}
