// Plays the part of Unity's player and scenes: the text player. It opens a scene, then reads one
// command a line from standard input and does what a person at Unity's player would do.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
	public static int Main(string[] args)
	{
		// With the invariant culture, the parsed numbers and the printed positions and alphas
		// always use '.' as the decimal separator.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Registration must come first, since LoadScene calls the builder stored under the scene's
		// name.
		Scenes.RegisterAll();
		Engine.SceneOpened += name => Console.WriteLine("== scene " + name + " ==");
		// The first argument names the starting scene, and Title is used when there is none.
		Open(args.Length > 0 ? args[0] : "Title");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Runs of spaces collapse. A blank line, or one whose first word begins with '#', is
			// skipped without echoing.
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			// Only parse errors, missing words (w[1] past the end) and bad enum names print the
			// usage line. Any other exception ends the loop.
			try { Run(words); }
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				Console.WriteLine("usage: click PATH | hold PATH SECONDS | press PATH METHOD [ARG] | key KEY | wait SECONDS | load SCENE | show | screen W H | seed N");
			}
		}
		// Unity writes PlayerPrefs out when the player quits.
		PlayerPrefs.Save();
		return 0;
	}

	static void Open(string scene)
	{
		// An unknown name prints the list of scenes and leaves the current scene open.
		if (!Scenes.Has(scene)) { Console.WriteLine("no scene " + scene + "; scenes: " + string.Join(", ", Scenes.Names)); return; }
		Engine.LoadScene(scene);
		// The single frame runs Start for the new scene's behaviours before the next command.
		Engine.RunFrame();
	}

	static void Run(string[] w)
	{
		switch (w[0])
		{
			case "click": With(w[1], g => { Engine.Click(g); Engine.RunFrame(); }); break;
			// Hold runs its own frames, one for each deltaTime in the given seconds.
			case "hold": With(w[1], g => Engine.Hold(g, float.Parse(w[2], CultureInfo.InvariantCulture))); break;
			// Words after the method are joined back into one argument. For example, "press Story
			// SetText a b" passes "a b".
			case "press": With(w[1], g => { Press(g, w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null); Engine.RunFrame(); }); break;
			case "key": Engine.PressKey(Enum.Parse<KeyCode>(w[1])); Engine.RunFrame(); break;
			case "wait": Engine.RunSeconds(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
			case "load": Open(w[1]); break;
			case "show": Show(); break;
			// Width and height feed the camera's pixel mapping, which Click uses to place the
			// mouse.
			case "screen": Screen.width = int.Parse(w[1]); Screen.height = int.Parse(w[2]); break;
			case "seed": UnityEngine.Random.InitState(int.Parse(w[1])); break;
			default: throw new FormatException();
		}
	}

	static void With(string path, Action<GameObject> act)
	{
		GameObject g = Find(path);
		if (g == null) Console.WriteLine("no active object " + path);
		else act(g);
	}

	/// <summary>A path of GameObject.Find, with an optional #N for the Nth active object of that name.</summary>
	public static GameObject Find(string path)
	{
		// A suffix "#N" picks the Nth match, so "Card#2" gives n = 2 and the path "Card". A '#' at
		// index 0 stays part of the name.
		int n = 1, hash = path.LastIndexOf('#');
		if (hash > 0) { n = int.Parse(path.Substring(hash + 1)); path = path.Substring(0, hash); }
		// A path starting with '/' must equal the full path. Otherwise the whole path or a suffix
		// after a '/' matches. Skip counts matches in depth-first order.
		return Engine.Objects()
			.Where(o => path.StartsWith("/") ? "/" + o.path == path : o.path == path || o.path.EndsWith("/" + path))
			.Select(o => o.obj).Skip(n - 1).FirstOrDefault();
	}

	/// <summary>What a UI Button's OnClick or an EventTrigger does: calls the public method of the object's behaviour.</summary>
	public static void Press(GameObject g, string method, string arg)
	{
		// Only the first live behaviour with a public method of that name is called.
		foreach (MonoBehaviour b in Engine.Behaviours(g))
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public);
			if (m == null) continue;
			// Every parameter gets the same string converted to its own type. A method with no
			// parameters gets an empty array.
			object[] args = m.GetParameters().Select(p => Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
			try { m.Invoke(b, args); }
			catch (TargetInvocationException e) { Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
			return;
		}
		Console.WriteLine("no public " + method + " on " + g.name);
	}

	static void Show()
	{
		foreach (var (path, g) in Engine.Objects())
		{
			string line = path + " pos=" + g.transform.position + " scale=" + g.transform.localScale;
			var sr = g.GetComponent<SpriteRenderer>();
			// The alpha is printed with at most two decimals, so 0.5 prints "0.5" and 1 prints
			// "1".
			if (sr != null) line += " sprite=" + (sr.sprite ? sr.sprite.name : "none") + " alpha=" + sr.color.a.ToString("0.##");
			var image = g.GetComponent<Image>();
			if (image != null) line += " sprite=" + (image.sprite ? image.sprite.name : "none") + " fill=" + image.fillAmount.ToString("0.##");
			var text = g.GetComponent<Text>();
			// Newlines are escaped so that each object stays on one output line.
			if (text != null) line += " text=\"" + text.text.Replace("\n", "\\n") + "\"";
			Console.WriteLine(line);
		}
	}
}
