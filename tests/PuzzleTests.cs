/*
 * Drives the word-search board end to end through taps and drags. It checks which words count as
 * found, the sounds and particles that follow, progress saved in PlayerPrefs, hints, and controls
 * that stay locked while a board fades in. Tile and Label find letter tiles and word labels in the
 * live scene, and Solved reads a word's flag from the current puzzle or a given one. Each test
 * starts from ToBoard or ToMenu and moves time forward with Host.Run, so its assertions depend on
 * the seconds that pass between steps.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PuzzleTests : GameTest
{
	/// <summary>The letter tile that a touch at the cell's centre hits.</summary>
	static LetterToggleScript Tile(int row, int column)
	{
		RaycastHit hit;
		// Casts a ray from the camera through the cell's screen point; the test fails here if no
		// collider is hit, and the tile is whatever LetterToggleScript the hit collider carries.
		Assert.True(Physics.Raycast(Camera.main.ScreenPointToRay(Cell(new Vector2(row, column))), out hit));
		return hit.collider.GetComponent<LetterToggleScript>();
	}

	static LetterToggleScript Label(string word)
	{
		// Single throws when no label or more than one label shows the word, so a missing or
		// duplicated label fails the test.
		return Object.FindObjectsOfType<LetterToggleScript>().Single(l => l.GetText() == word);
	}

	/// <summary>
	/// With no puzzle given it reads the board's current one; Single also fails if the word is not
	/// in that puzzle's list.
	/// </summary>
	static bool Solved(string word, WordGrid puzzle = null) { return (puzzle ?? Puzzle()).getWords().Single(w => w.word == word).solved; }

	[Fact]
	public void FindingAllSixWordsSavesProgressAndTheTourStopsAtTheNextPuzzle()
	{
		ToBoard();
		Assert.Equal("C", Tile(0, 0).GetText());
		Assert.Equal("K", Tile(9, 9).GetText());
		Printed();
		// Kept in a local so the loop keeps checking this grid even if the board moves on after
		// the last word.
		WordGrid first = Puzzle();
		foreach (WordGrid.SearchWord word in first.getWords()) {
			Find(word.word);
			Assert.True(Solved(word.word, first));
			Assert.True(Object.FindObjectsOfType<ParticleSystem>()[0].isPlaying);
		}
		// The discarded Printed call before the loop marks the start, so exactly one tick per
		// found word is expected.
		Assert.Equal(6, Printed().Split('\n').Count(l => l == "sound: tick"));
		Assert.Equal(1, PlayerPrefs.GetInt("numDone"));
		Assert.Equal(1, PlayerPrefs.GetInt("currentSubLevel"));
		// Three seconds after the last find the tile at (0, 0) is fully transparent; five seconds
		// later it shows the next puzzle's letters and word list.
		Host.Run(3);
		Assert.Equal(0, Tile(0, 0).GetComponent<DynamicText>().color.a);
		Host.Run(5);
		Assert.Equal("Z", Tile(0, 0).GetText());
		Assert.Equal("ASTRONAUT", Puzzle().getWords()[0].word);
		Assert.NotNull(Label("ASTRONAUT"));
	}

	[Fact]
	public void ADragFindsAWordEitherWayAlongItsLineAndNothingElse()
	{
		ToBoard();
		Printed();
		// Not straight: from VOLTA's V to a cell a knight's move away.
		Program.Drag(Cell(new Vector2(5, 0)).x, Cell(new Vector2(5, 0)).y, Cell(new Vector2(3, 1)).x, Cell(new Vector2(3, 1)).y);
		// Straight, but one letter short of STOKES.
		Program.Drag(Cell(new Vector2(2, 1)).x, Cell(new Vector2(2, 1)).y, Cell(new Vector2(6, 1)).x, Cell(new Vector2(6, 1)).y);
		// Neither drag solves anything: the first is not along a line, and the second spans five
		// cells of STOKES's six letters.
		Assert.DoesNotContain(Puzzle().getWords(), w => w.solved);
		Find("STOKES", true);
		Find("NEWTON");
		Find("VOLTA", true);
		Find("JOULE", true);
		Assert.True(Solved("STOKES") && Solved("NEWTON") && Solved("VOLTA") && Solved("JOULE"));
		Assert.Equal(4, Printed().Split('\n').Count(l => l == "sound: tick"));
		// Found twice: no second tick, and the next drag still finds its word.
		Find("NEWTON");
		// Printed was read just above, so a tick here could only come from finding NEWTON a second
		// time.
		Assert.DoesNotContain("sound: tick", Printed());
		Find("DALTON");
		Assert.True(Solved("DALTON"));
	}

	[Fact]
	public void ThePuzzleAfterTheFifthIsTheFirst()
	{
		Host.Start("Splash");
		GameControl.control.CurrentSubActivity = 4;
		GameControl.control.IncrementSubActivity();
		// Index 4 is the fifth puzzle; incrementing wraps it to 0, and the wrapped value is saved.
		Assert.Equal(0, GameControl.control.CurrentSubActivity);
		Assert.Equal(0, PlayerPrefs.GetInt("currentSubLevel"));
	}

	[Fact]
	public void AHintTurnsTheFirstUnfoundWordAndItsFirstLetterYellowForOneSecond()
	{
		ToBoard();
		Find("STOKES");
		Program.Tap(67, 77);
		Assert.Equal(Color.yellow, Label("NEWTON").GetComponent<DynamicText>().color);
		Assert.Equal(Color.yellow, Tile(8, 7).GetComponent<DynamicText>().color);
		// A second tap half a second in must not extend the highlight: 0.6 s later, 1.1 s after
		// the first tap, neither the label nor the tile is yellow.
		Host.Run(0.5f);
		Program.Tap(67, 77);
		Host.Run(0.6f);
		Assert.NotEqual(Color.yellow, Label("NEWTON").GetComponent<DynamicText>().color);
		Assert.NotEqual(Color.yellow, Tile(8, 7).GetComponent<DynamicText>().color);
	}

	[Fact]
	public void HomeAndMusicWaitForTheBoardToFadeIn()
	{
		ToMenu();
		// Play on the menu opens the board; four seconds later its fade-in is not finished.
		Program.Tap(717, 38);
		Host.Run(4);
		// The board is not down yet: home and music take no taps.
		Program.Tap(67, 730);
		Program.Tap(332, 77);
		Host.Run(1);
		// The board is still loaded and the music still plays, so neither earlier tap took effect.
		Assert.Equal("Map_02_Crematoria", Application.loadedLevelName);
		AudioSource music = GameObject.FindGameObjectWithTag("music").GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Host.Run(5);
		// Once the music control's sprite is fully opaque, the same two taps stop the music and
		// return to the menu.
		Assert.Equal(1, Object.FindObjectsOfType<MusicController>()[0].GetComponent<SpriteRenderer>().color.a);
		Program.Tap(332, 77);
		Assert.False(music.isPlaying);
		Program.Tap(67, 730);
		Host.Run(1);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
