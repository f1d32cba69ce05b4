// Drives the example's scenes as a user would, through the host's commands, with the
// preferences in memory and the console captured. The engine's state is static, so tests run one
// at a time.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class HostTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected HostTest()
	{
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
	}

	protected string Printed { get { return output.ToString(); } }

	/// <summary>Runs the commands and returns what they printed.</summary>
	protected string Run(params string[] commands)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string command in commands) Host.Run(command);
		return Printed.Substring(from);
	}

	/// <summary>Starts the example and opens the game from the menu.</summary>
	protected string StartGame()
	{
		Host.Start();
		return Run("wait 2", "tap play", "wait 0.1");
	}

	protected static Vector3 Position(string name)
	{
		return GameObject.Find(name).transform.position;
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}
}
