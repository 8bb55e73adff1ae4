using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game keeps static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh game for each test, played through the example's scenes and commands; what the game
/// prints is kept, and a script's exception fails the test.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly TextWriter m_console = Console.Out;
	readonly StringWriter m_output = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(m_output);
		Host.Reset();
	}

	public void Dispose()
	{
		Console.SetOut(m_console);
		Assert.Empty(Host.errors);
	}

	/// <summary>Starts the program; with a scene named, as the LoadScene hop to it.</summary>
	protected static void Start(string scene = "")
	{
		StaticVariables.sv_LoadScene = scene;
		Program.Start();
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands)
		{
			Program.Run(command);
		}
	}

	/// <summary>What the game printed since the last call.</summary>
	protected string Printed()
	{
		string printed = m_output.ToString();
		m_output.GetStringBuilder().Clear();
		return printed;
	}

	protected static bool Active(string name)
	{
		return GameObject.Find(name) != null;
	}

	/// <summary>The selection scene in a game mode, as the menu's play button opens it.</summary>
	protected static void StartSelection(string mode)
	{
		StaticVariables.sv_selectedGameMode = mode;
		Start("SelectionScene");
	}

	/// <summary>A challenge level after one has been played: its objective closed, play running.</summary>
	protected static void StartLevel(string scene, string theme = "City")
	{
		StaticVariables.sv_selectedGameMode = "Challenges";
		StaticVariables.sv_selectedTheme = theme;
		StaticVariables.sv_gamePlayed = true;
		Start(scene);
		Run("click Btn_CloseTask");
	}

	/// <summary>Every goal of a level: piss, poop, beat the dog and the cat, frighten the human.</summary>
	protected static void MeetGoals()
	{
		Run("click Btn_Pissing", "click Btn_Shitting", "click Btn_Attack", "click Btn_Attack", "click Btn_Barking");
	}

	/// <summary>Free roam with its help pages closed.</summary>
	protected static void StartFreeRoam()
	{
		Start("FreeRoam");
		Run("click Btn_close1", "click Btn_close2");
	}
}
