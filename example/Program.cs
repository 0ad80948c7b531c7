// The start: it does the engine's part and no more. It loads MainMenu, then reads one command a
// line from standard input, echoes it and plays it; the stand-in engine's log is the screen.
//   load SCENE | call TARGET METHOD [ARG...] | mouse X Y | wait SECONDS | quit    (# starts a comment)
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public static class Program
{
	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				if (!Play(line))
					break;
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
		}
		Quit();
	}

	public static void Start()
	{
		Scenes.Register();
		Load("MainMenu");
	}

	/// <summary>The load takes effect at the end of a frame; the next frame starts the scene.</summary>
	static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		EngineLoop.Run(2 * EngineLoop.FrameTime);
	}

	/// <summary>Plays one command; false once it is quit.</summary>
	public static bool Play(string line)
	{
		var words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return true;
		Console.WriteLine("> " + string.Join(" ", words));
		switch (words[0])
		{
			case "load": Load(words[1]); break;
			case "call": Call(words[1], words[2], words.Skip(3).ToArray()); break;
			case "mouse": Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0); break;
			case "wait": EngineLoop.Run(Number(words[1])); break;
			case "quit": return false;
			default: Console.WriteLine("unknown command " + words[0]); break;
		}
		return true;
	}

	public static void Quit()
	{
		foreach (var o in Object.FindObjectsOfType<Transform>().Select(t => t.gameObject))
			o.SendMessage("OnApplicationQuit");
	}

	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	/// <summary>
	/// A button's or pointer's listener, or a physics message. TARGET is a component's type name
	/// (that component alone) or an object's name (every component of it with METHOD, as SendMessage).
	/// </summary>
	static void Call(string target, string method, string[] args)
	{
		var all = Object.FindObjectsOfType<Component>();
		var component = all.FirstOrDefault(c => c.GetType().Name == target);
		var receivers = component != null ? new[] { component } : all.Where(c => c.gameObject.name == target).ToArray();
		var found = receivers.Select(r => r.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			.FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length)).FirstOrDefault(m => m != null);
		if (found == null)
		{
			Console.WriteLine("nothing called " + target + " has " + method);
			return;
		}
		var values = found.GetParameters().Select((p, i) => Argument(p.ParameterType, args[i])).ToArray();
		if (component != null)
			found.Invoke(component, values);
		else
			receivers[0].gameObject.SendMessage(method, values);
	}

	/// <summary>
	/// A Collider, Collision or GameObject argument is the object of that name, made as a plain
	/// object with a collider if the scene has none.
	/// </summary>
	static object Argument(Type type, string word)
	{
		if (type != typeof(GameObject) && type != typeof(Collision) && !typeof(Collider).IsAssignableFrom(type))
			return Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
		var o = Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.name == word) ?? new GameObject(word);
		var collider = o.GetComponent<Collider>() ?? o.AddComponent<Collider>();
		return type == typeof(GameObject) ? o : type == typeof(Collision) ? new Collision { gameObject = o } : collider;
	}
}
