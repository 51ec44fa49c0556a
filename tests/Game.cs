using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game from scene 0 through the example's host, with a PlayerPrefs file of its own.
/// </summary>
public abstract class Game : IDisposable
{
	readonly string prefs = Path.Combine(Path.GetTempPath(), "runner-prefs-" + Guid.NewGuid() + ".txt");

	protected Game()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		Start();
	}

	/// <summary>Also fails the test when a script threw.</summary>
	public void Dispose()
	{
		File.Delete(prefs);
		AppStore.answerPaidForTests(false);
		Scenes.startingScreen = MenuSelect_Script.Screens.main;
		Assert.Empty(Engine.errors);
	}

	/// <summary>A start of the game, as after quitting it.</summary>
	protected static void Start()
	{
		Host.Start();
		Host.Wait(0.1f);
	}

	protected static T Find<T>(string path) where T : class { return GameObject.Find(path).GetComponent<T>(); }
	protected static controller_script Controller { get { return Find<controller_script>("controller"); } }
	protected static PlayerMovements Player { get { return Find<PlayerMovements>("player"); } }
	protected static float Z { get { return Player.transform.position.z; } }
	protected static bool Shown(string path) { return GameObject.Find(path) != null; }

	protected static void Press(params string[] names)
	{
		foreach (string name in names)
			Assert.True(Host.Press(name), name);
	}

	/// <summary>What the scripts print while the action runs.</summary>
	protected static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { action(); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	/// <summary>Plays a level of the objective screen's first runner; the run has started.</summary>
	protected static void Play(int level = 1)
	{
		Press("Play", "PlayLevel" + level);
		Host.Frame();
		Assert.Equal("level" + level, Application.loadedLevelName);
	}

	protected static void RunTo(float z)
	{
		for (int i = 0; i < 100000 && Z < z && Player.playerCurrentState != PlayerMovements.playerStates.idle; i++)
			Host.Frame();
	}

	/// <summary>Which in-game screen is in front of the menu camera: 0 hud, 1 pause, 2 death, 3 win.</summary>
	protected static int InGameScreen { get { return (int)((GameObject.Find("Hud+Menu/MenuGroup").transform.position.y + 1000) / 50); } }
}
