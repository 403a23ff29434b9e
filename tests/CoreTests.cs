/*
 * Three tests of the game's core: the GameControl object surviving scene loads and reading saved
 * progress back after a restart, the scene fader's fade-out, load and fade-in with its two events,
 * and every word of the LevelOne puzzles lying on a straight line of cells. Each test starts from
 * a cleared PlayerPrefs file that GameTest gives it.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CoreTests : GameTest
{
	[Fact]
	public void GameControlLivesAcrossLoadsAndReadsSavedProgressBackAfterARestart()
	{
		Host.Start("Splash");
		// The same instance after Splash has loaded MainMenu, and only one live GameControl, show
		// the load neither replaced nor duplicated it.
		GameControl first = GameControl.control;
		Host.Run(3);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Same(first, GameControl.control);
		Assert.True(first);
		Assert.Single(Object.FindObjectsOfType<GameControl>());

		GameControl.control.CurrentSubActivity = 3;
		GameControl.control.Save();
		// The restart builds a new GameControl, so the 3 read back can only come from what Save
		// stored.
		Host.Start("Splash");
		Assert.NotSame(first, GameControl.control);
		Assert.Equal(3, GameControl.control.CurrentSubActivity);
	}

	[Fact]
	public void FadeToWhiteLoadsTheSceneWhichFadesInAndSaysItIsDone()
	{
		ToMenu();
		int fading = 0, done = 0;
		SceneFadeInOut.Fading onFading = () => fading++;
		SceneFadeInOut.Done onDone = () => done++;
		SceneFadeInOut.OnFading += onFading;
		SceneFadeInOut.OnDone += onDone;
		// The events are static, so the finally block removes these handlers; otherwise later
		// tests would still count into them.
		try {
			GameControl.control.StartCoroutine(SceneFadeInOut.fader.FadeToWhite("More"));
			Assert.Equal(1, fading);
			// At 0.5 s the old scene still shows; by 0.8 s "More" is loaded and Fading has fired a
			// second time, but Done has not yet.
			Host.Run(0.5f);
			Assert.Equal("MainMenu", Application.loadedLevelName);
			Host.Run(0.3f);
			Assert.Equal("More", Application.loadedLevelName);
			Assert.Equal((2, 0), (fading, done));
			Host.Run(0.7f);
			Assert.Equal(1, done);
			Assert.Equal(0, SceneFadeInOut.fader.GetComponent<GUITexture>().color.a);
		} finally {
			SceneFadeInOut.OnFading -= onFading;
			SceneFadeInOut.OnDone -= onDone;
		}
	}

	[Fact]
	public void EveryWordOfTheFivePuzzlesIsFoundAtItsCellsInSixDirections()
	{
		var level = new LevelOne();
		var directions = new HashSet<Vector2>();
		for (int a = 0; a < level.NumActivities(); a++) {
			WordGrid grid = ((WordSearchActivity)level.GetActivity(a)).Grid;
			foreach (WordGrid.SearchWord word in grid.getWords()) {
				Vector2[] cells = grid.getLocation(word.word);
				// The step comes from the first two cells: a word running left gives (-1, 0), and
				// each later cell must then be the first cell plus that step times its index.
				Vector2 step = cells[1] - cells[0];
				for (int i = 0; i < cells.Length; i++) {
					Assert.Equal(cells[0] + step * i, cells[i]);
					Assert.Equal(word.word.Substring(i, 1), grid.grid[(int)cells[i].x, (int)cells[i].y]);
				}
				directions.Add(step);
			}
		}
		// Only these six directions occur across all the puzzles, so no word runs along either of
		// the other two diagonals.
		Assert.Equal(new HashSet<Vector2> { new Vector2(1, 0), new Vector2(-1, 0), new Vector2(0, 1), new Vector2(0, -1), new Vector2(1, 1), new Vector2(-1, 1) }, directions);
	}
}
