/*
 * Drives the game from text commands. After GameScene.Boot builds the scene and runs Awake, Main
 * reads standard input one line at a time, and Run dispatches each line on its first word and its
 * word count. Only the frames and button commands advance frames; axis, click and drag change
 * state without running a frame. Click and inspect reach the game's objects through a public
 * static Instance property found by reflection, and Show and Describe turn values and active
 * objects into text. An exception from a command is printed as an error, and the loop goes on.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part for the game. It builds the scene, then reads one command a
/// line from standard input until the input ends or the game quits.
/// </summary>
public static class Program
{
	const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
	static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

	public static int Main(string[] args)
	{
		// A wrong argument count returns exit code 2 without building anything.
		if (args.Length != 1)
		{
			Console.WriteLine("usage: dotnet run --project example -- SAVE_FOLDER");
			return 2;
		}
		Directory.CreateDirectory(args[0]);
		GameScene.Boot(Path.GetFullPath(args[0]));
		string line;
		// Quit is checked before the next read, so a command that makes the game quit ends the
		// loop without consuming another line.
		while (!Application.quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				continue;
			}
			try
			{
				Run(words);
			}
			catch (Exception e)
			{
				// Reflection wraps a script's exception in TargetInvocationException, so the inner
				// message shows the game's own error; only one level is unwrapped.
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
		}
		if (Application.quit)
		{
			Console.WriteLine("The game quit.");
		}
		return 0;
	}

	static void Run(string[] words)
	{
		// The key joins the command and its word count. For example, "click MenuManager SetPanel
		// HUD" gives "click/4", and any other count falls to default.
		switch (words[0] + "/" + words.Length)
		{
		case "frames/2":
			for (int n = int.Parse(words[1]); n > 0 && !Application.quit; n--)
			{
				Engine.Frame();
			}
			break;
		case "button/2":
			Input.Press(words[1]);
			Engine.Frame();
			break;
		case "axis/3":
		case "axis/4":
			// The axis name is every word between the command and the last word, so "axis Mouse X
			// 0.5" sets "Mouse X" to 0.5. Invariant culture makes "0.5" parse in any locale.
			Input.SetAxis(string.Join(" ", words, 1, words.Length - 2), float.Parse(words[words.Length - 1], Invariant));
			break;
		case "click/3":
		case "click/4":
			Click(words[1], words[2], words.Length == 4 ? words[3] : null);
			break;
		case "drag/3":
			// Engine.Objects lists only objects active in the hierarchy, so a hidden slider is
			// reported as missing.
			GameObject target = Engine.Objects.FirstOrDefault(o => o.name == words[1]);
			UIProgressBar bar = target?.GetComponent<UIProgressBar>();
			if (bar == null)
			{
				Console.WriteLine("no slider named " + words[1]);
				break;
			}
			// The setter runs the bar's onChange handlers, such as GravitySlider wired in Boot.
			bar.value = float.Parse(words[2], Invariant);
			break;
		case "screen/1":
			foreach (GameObject o in Engine.Objects)
			{
				Console.WriteLine(Describe(o));
			}
			break;
		case "inspect/2":
			object instance = Instance(words[1]);
			if (instance != null)
			{
				foreach (FieldInfo field in instance.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					Console.WriteLine(field.Name + " = " + Show(field.GetValue(instance)));
				}
			}
			break;
		default:
			Console.WriteLine("unknown command: " + string.Join(" ", words));
			break;
		}
	}

	static object Instance(string typeName)
	{
		// The name is looked up in the game's assembly and must be the full type name.
		Type type = typeof(GameManager).Assembly.GetType(typeName);
		object instance = type?.GetProperty("Instance", BindingFlags.Static | BindingFlags.Public)?.GetValue(null);
		if (instance == null)
		{
			Console.WriteLine("no " + typeName + ".Instance in the scene");
		}
		return instance;
	}

	/// <summary>
	/// A UI button: the method, any visibility, on TYPE.Instance; the overload is the one whose
	/// parameter the argument parses to, a string parameter last. An IEnumerator is started.
	/// </summary>
	static void Click(string typeName, string methodName, string argument)
	{
		object instance = Instance(typeName);
		if (instance == null)
		{
			return;
		}
		int count = argument == null ? 0 : 1;
		// OrderBy puts false before true, so overloads without a string parameter are tried first.
		// With "3", an int overload wins over a string one.
		foreach (MethodInfo method in instance.GetType().GetMethods(AnyInstance).Where(m => m.Name == methodName && m.GetParameters().Length == count)
			.OrderBy(m => count == 1 && m.GetParameters()[0].ParameterType == typeof(string)))
		{
			object[] parameters = new object[count];
			// When the argument does not parse to this overload's parameter, the next overload is
			// tried.
			if (count == 1 && !TryParse(argument, method.GetParameters()[0].ParameterType, out parameters[0]))
			{
				continue;
			}
			object result = method.Invoke(instance, parameters);
			if (result is IEnumerator routine)
			{
				((MonoBehaviour)instance).StartCoroutine(routine);
			}
			else if (method.ReturnType != typeof(void))
			{
				Console.WriteLine(Show(result));
			}
			return;
		}
		Console.WriteLine("no method " + typeName + "." + methodName + " that takes " + (argument ?? "no argument"));
	}

	static bool TryParse(string text, Type type, out object value)
	{
		value = null;
		try
		{
			// Converting to string always succeeds, which is why string overloads come last.
			value = type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, Invariant);
			return true;
		}
		catch (Exception e) when (e is FormatException || e is InvalidCastException || e is ArgumentException || e is OverflowException)
		{
			return false;
		}
	}

	static string Describe(GameObject o)
	{
		string line = o.name;
		UILabel label = o.GetComponent<UILabel>();
		if (label != null)
		{
			line += " text=\"" + label.text + "\"";
		}
		Renderer renderer = o.GetComponent<Renderer>();
		if (renderer != null)
		{
			line += " color=" + renderer.material.color + " texture=" + Show(renderer.material.mainTexture);
		}
		Transform t = o.transform;
		return line + " position=" + t.localPosition + " rotation=" + t.localRotation.eulerAngles + " scale=" + t.localScale;
	}

	static string Show(object value)
	{
		switch (value)
		{
		case null:
			return "null";
		case string text:
			return text;
		case GameObject o:
			return o.name + (o.activeSelf ? "" : " (inactive)");
		case Component c:
			return c.gameObject.name;
		case UnityEngine.Object asset:
			return asset.name;
		case Quaternion rotation:
			return rotation.eulerAngles.ToString();
		case Level level:
			return level.number + ":" + level.name;
		// A string is matched earlier, so it is never split into characters; nested lists recurse
		// through Show.
		case IEnumerable list:
			return "[" + string.Join(", ", list.Cast<object>().Select(Show)) + "]";
		default:
			return Convert.ToString(value, Invariant);
		}
	}
}
