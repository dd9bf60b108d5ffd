using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty save in a fresh folder, a fixed seed and a 16:9 screen.</summary>
public abstract class SceneTest
{
	protected readonly StringWriter log = new StringWriter();

	protected SceneTest()
	{
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "program-tests", Guid.NewGuid().ToString("N"));
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(7);
		Screen.width = 1920;
		Screen.height = 1080;
		Scenes.RegisterAll();
		// Statics live as long as the process, as in Unity: each test starts as a fresh run.
		BattleManager.CutinPlaying = false;
		Console.SetOut(log);
	}

	protected static void Save(params (string key, int value)[] values)
	{
		foreach (var (key, value) in values) PlayerPrefs.SetInt(key, value);
	}

	protected static void Open(string scene)
	{
		Engine.LoadScene(scene);
		Engine.RunFrame();
	}

	protected static GameObject Find(string path) { return Player.Find(path); }

	protected static void Click(string path)
	{
		GameObject g = Find(path);
		Assert.True(g != null, "no active " + path);
		Engine.Click(g);
		Engine.RunFrame();
	}

	protected static void Press(string path, string method, string arg = null)
	{
		Player.Press(Find(path), method, arg);
		Engine.RunFrame();
	}

	protected static void Wait(float seconds) { Engine.RunSeconds(seconds); }

	protected static int Count(string name)
	{
		int n = 0;
		foreach (var o in Engine.Objects()) if (o.obj.name == name) n++;
		return n;
	}
}
