using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a new session on a new device and plays it with the example's
/// commands; a script exception logged on the way fails it.</summary>
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		Engine.Reset();
		Engine.output = Engine.console = TextWriter.Null;
		foreach (Type singleton in new[] { typeof(MusicManager), typeof(TrophyManager) })
			singleton.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Scenes.Register();
	}

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Assert.Null(Program.Run(command.Split(' ')));
	}

	protected static void Load(string scene) { Do("load " + scene); }

	/// <summary>A level or challenge after its start button and the countdown.</summary>
	protected static void Play(string scene)
	{
		Load(scene);
		Do("call " + (scene == "challenge" ? "Controller" : "UI") + " NGUI_Start", "wait 2.1");
	}

	protected static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	protected static Vector3 At(string name) { return GameObject.Find(name).transform.position; }

	protected static string Text(string name) { return Get<UILabel>(name).text; }

	protected static AnimationOrTween.Direction Played(string name) { return Get<ActiveAnimation>(name).direction; }

	protected static bool Shown(string name) { return GameObject.Find(name) != null; }

	public void Dispose() { Assert.Empty(Engine.errors); }
}
