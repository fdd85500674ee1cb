// Shared by the tests: each test starts a fresh Host (engine, GameStatistics and input reset) on its
// own temporary data folder, and drives it with the start command's own command methods.
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in and GameStatistics hold static state, as Unity's do: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected readonly string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	protected Host host;

	protected GameStatistics stats { get { return GameStatistics.GetInstance("test"); } }

	/// <summary>A new run of the game in this test's data folder, as the start command begins one.</summary>
	protected Host Start(string scene = "MainMenu")
	{
		host = new Host(data);
		host.Start(scene);
		return host;
	}

	/// <summary>Runs the commands, one a line, as typed into the start command.</summary>
	protected string Run(params string[] commands)
	{
		foreach (string command in commands) host.Run(command);
		return host.Show();
	}

	protected static T Script<T>() where T : Component
	{
		T[] found = UnityEngine.Object.FindObjectsOfType<T>();
		return found.Length > 0 ? found[0] : null;
	}

	public void Dispose()
	{
		if (Directory.Exists(data)) Directory.Delete(data, true);
	}
}
