using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is global state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the start does, on the example's own scene builders, with a PlayerPrefs file of
/// the test's own, and keeps what the game prints (sounds, scene loads, addresses opened).
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly StringWriter printed = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		PlayerPrefs.file = Path.Combine(Path.GetTempPath(), "wordsearch-tests-" + Environment.ProcessId + ".txt");
		PlayerPrefs.DeleteAll();
		Console.SetOut(printed);
		Scenes.Register();
	}

	public void Dispose() { Console.SetOut(console); }

	/// <summary>What the game printed since the last call.</summary>
	protected string Printed()
	{
		string text = printed.ToString();
		printed.GetStringBuilder().Clear();
		return text;
	}

	/// <summary>From the start to the main menu, faded in.</summary>
	protected static void ToMenu()
	{
		Host.Start("Splash");
		Host.Run(3);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	/// <summary>From the start through Play to a map whose board is down and faded in.</summary>
	protected static void ToBoard()
	{
		ToMenu();
		Program.Tap(717, 38);
		Host.Run(8);
	}

	/// <summary>The screen pixel of a grid cell's centre on a 1024 x 768 screen.</summary>
	protected static Vector2 Cell(Vector2 rowAndColumn)
	{
		return new Vector2(382.5f + 65.28f * rowAndColumn.y, 696.96f - 65.28f * rowAndColumn.x);
	}

	protected static WordGrid Puzzle() { return ((WordSearchActivity)GameControl.control.GetSubActivity()).Grid; }

	/// <summary>Drags from a word's first letter to its last, or from its last to its first.</summary>
	protected static void Find(string word, bool reversed = false)
	{
		Vector2[] cells = Puzzle().getLocation(word);
		Vector2 first = Cell(cells[0]), last = Cell(cells[cells.Length - 1]);
		if (reversed)
			Program.Drag(last.x, last.y, first.x, first.y);
		else
			Program.Drag(first.x, first.y, last.x, last.y);
	}
}
