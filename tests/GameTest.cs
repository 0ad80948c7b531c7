using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh at the main menu, as the start does, and plays the same
/// commands a user types; the stand-in engine's log is kept for the lines a player would see.
/// </summary>
public abstract class GameTest
{
	readonly StringWriter log = new StringWriter();

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("ADS_NO_FILL", null);
		Console.SetOut(log);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Program.Start();
	}

	protected static void Play(params string[] commands)
	{
		foreach (var command in commands)
			Program.Play(command);
	}

	protected static void Throw(int x = 400, int y = 300) =>
		Play("call Move pointerDown", "mouse " + x + " " + y, "wait 0.1", "call Move pointerUp");

	protected static void Score(int coins, string goal = "Glass")
	{
		for (int i = 0; i < coins; i++)
			Play("call " + goal + " OnTriggerEnter Coin");
	}

	protected static GameObject Obj(string name) =>
		Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).First(o => o.name == name);

	protected static T Get<T>(string name) => Obj(name).GetComponent<T>();

	protected static int Pref(string key) => PlayerPrefs.GetInt(key);

	protected string Log => log.ToString();

	protected int Count(string line) => Log.Split('\n').Count(l => l.Trim() == line);
}
