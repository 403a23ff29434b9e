/*
 * Menu and store tests, played by taps at fixed pixels of a 1024 x 768 screen: Play and Exit, the
 * trial limit that leads to BuyFull, the parent gate in front of store links, and the music and
 * sound toggles. Progress is set up by writing PlayerPrefs keys before the game starts. Helpers
 * find the one live component of a type, read the gate's answer boxes, tap shapes at their centres
 * and solve a puzzle by dragging across each word.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// The line printed when the full game's store page opens; the view and rate links must print
	/// other lines and never this one.
	/// </summary>
	const string Store = "open: market://details?id=com.sampledev.SpaceWordSearchGGL";

	/// <summary>
	/// The first live component of that type; with none, the index on the empty array throws.
	/// </summary>
	static T The<T>() where T : Component { return Object.FindObjectsOfType<T>()[0]; }

	/// <summary>
	/// The box texts joined by spaces, so one box reads as its text alone and no box as "".
	/// </summary>
	static string Boxed() { return string.Join(" ", GUI.boxes.Select(b => b.Value)); }

	static void TapAt(GUITexture shape) { Program.Tap(shape.screenRect.center.x, shape.screenRect.center.y); }

	/// <summary>The gate's two shapes of the kind that its question asks for, or of another kind.</summary>
	static GUITexture[] Shapes(bool asked)
	{
		ParentGate gate = The<ParentGate>();
		GUITexture[][] kinds = {
			new[] { gate.circle1, gate.circle2 }, new[] { gate.star1, gate.star2 },
			new[] { gate.square1, gate.sqaure2 }, new[] { gate.triangle1, gate.triangle2 } };
		string[] names = { "circles", "stars", "squares", "triangles" };
		string question = gate.questionText.GetText();
		Assert.StartsWith("Tap both ", question);
		// The trailing space makes a kind match only as a whole word after "Tap both ".
		int kind = System.Array.FindIndex(names, n => question.StartsWith("Tap both " + n + " "));
		Assert.True(kind >= 0, question);
		// The two arrays share one order, so the next index gives another kind: a question about
		// triangles (3) gives the circles (0).
		return kinds[asked ? kind : (kind + 1) % 4];
	}

	/// <summary>From the menu through "buy" to the gate, faded in.</summary>
	static void ToGate()
	{
		// The tap at (307, 38) is the buy button; the two seconds let the fade finish.
		Program.Tap(307, 38);
		Host.Run(2);
		Assert.Equal("ParentGate", Application.loadedLevelName);
	}

	static void Solve()
	{
		foreach (WordGrid.SearchWord word in Puzzle().getWords())
			Find(word.word);
	}

	/// <summary>
	/// The text of the DynamicText on the live BuyFull object.
	/// </summary>
	static string BuyFullText() { return The<BuyFull>().GetComponent<DynamicText>().GetText(); }

	[Fact]
	public void PlayOpensTheCrematoriaMapExitEndsTheProgramAndTheTitleIsCentred()
	{
		ToMenu();
		// The title's world position maps to (512, 384), the middle of the 1024 x 768 screen.
		Vector3 title = Camera.main.WorldToScreenPoint(The<TitleText>().transform.position);
		Assert.Equal(512, Mathf.RoundToInt(title.x));
		Assert.Equal(384, Mathf.RoundToInt(title.y));
		Program.Tap(717, 38);
		Host.Run(1);
		Assert.Equal("Map_02_Crematoria", Application.loadedLevelName);
		ToMenu();
		// (717, 115) is Exit: the host records the quit and the game prints "quit".
		Program.Tap(717, 115);
		Assert.True(Host.QuitRequested);
		Assert.Contains("quit", Printed());
	}

	[Fact]
	public void OnlyTheFifthPuzzleSolvedOpensBuyFullWhoseLaterLeadsToTheMenu()
	{
		// Three puzzles done and sub-activity 3 current: solving it returns to the map with four
		// done, and after ten more seconds the map has moved on to sub-activity 4.
		PlayerPrefs.SetInt("numDone", 3);
		PlayerPrefs.SetInt("currentSubLevel", 3);
		ToBoard();
		Solve();
		Host.Run(2);
		Assert.Equal("Map_02_Crematoria", Application.loadedLevelName);
		Assert.Equal(4, PlayerPrefs.GetInt("numDone"));
		Host.Run(10);
		Assert.Equal(4, GameControl.control.CurrentSubActivity);
		Solve();
		Host.Run(2);
		Assert.Equal("BuyFull", Application.loadedLevelName);
		Assert.Equal(5, PlayerPrefs.GetInt("numDone"));
		Assert.StartsWith("Thank You for trying", BuyFullText());
		// Tapping (717, 38) on BuyFull leads back to the menu and leaves the count at 5.
		Program.Tap(717, 38);
		Host.Run(2);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(5, PlayerPrefs.GetInt("numDone"));
	}

	[Fact]
	public void TheTenthPuzzleEndsTheTrialAndPlayThenOpensOnlyBuyFull()
	{
		// Nine puzzles done, so solving sub-activity 4 makes the tenth and ends the trial.
		PlayerPrefs.SetInt("numDone", 9);
		PlayerPrefs.SetInt("currentSubLevel", 4);
		ToBoard();
		Assert.Equal("Map_02_Crematoria", Application.loadedLevelName);
		Solve();
		Host.Run(2);
		Assert.Equal("BuyFull", Application.loadedLevelName);
		Assert.StartsWith("You have completed\nthe free trial", BuyFullText());
		// (512, 77) leads back to the menu; Play at (717, 38) then goes straight to BuyFull.
		Program.Tap(512, 77);
		Host.Run(2);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Program.Tap(717, 38);
		Host.Run(2);
		Assert.Equal("BuyFull", Application.loadedLevelName);
		Assert.StartsWith("You have completed", BuyFullText());
		Program.Tap(717, 38);
		Host.Run(2);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(10, PlayerPrefs.GetInt("numDone"));
	}

	[Fact]
	public void BuyOpensTheGateWhoseRightShapesOpenTheStoreAndCancelClearsTheLink()
	{
		ToMenu();
		ToGate();
		// The buy button stores the link key that the gate follows once it is passed.
		Assert.Equal("buy", PlayerPrefs.GetString("ParentGateLink"));
		foreach (GUITexture shape in Shapes(true))
			TapAt(shape);
		// One frame lets the gate show its answer box.
		Host.Frame();
		Assert.Equal("correct", Boxed());
		// A shape tapped again while the fade runs starts no second fade.
		Host.Run(0.3f);
		TapAt(Shapes(true)[0]);
		Assert.True(SceneFadeInOut.fader.guiTexture.color.a > 0.4f);
		// Discards what was printed so far, so the check after the fade sees only what its end
		// printed.
		Printed();
		Host.Run(2);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Contains(Store, Printed());
		ToGate();
		// Cancel at (512, 77) removes the link key and opens no address.
		Program.Tap(512, 77);
		Host.Run(2);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.False(PlayerPrefs.HasKey("ParentGateLink"));
		Assert.DoesNotContain("open:", Printed());
	}

	[Fact]
	public void ViewAndRateLinksOpenTheirOwnStoreAddresses()
	{
		ToMenu();
		// Each pair holds a link key and the line its address prints; the key is set after
		// reaching the gate, so it replaces "buy".
		foreach (string[] link in new[] {
			new[] { "view", "open: market://search?q=pub:Sample Dev Studio" },
			new[] { "rate", "open: market://details?id=com.sampledev.HolidayWS" } }) {
			ToGate();
			PlayerPrefs.SetString("ParentGateLink", link[0]);
			foreach (GUITexture shape in Shapes(true))
				TapAt(shape);
			Printed();
			Host.Run(2);
			Assert.Equal("MainMenu", Application.loadedLevelName);
			string printed = Printed();
			Assert.Contains(link[1], printed);
			Assert.DoesNotContain(Store, printed);
		}
	}

	[Fact]
	public void TheGateTurnsAWrongOrRepeatedShapeAwayAndAsksAgain()
	{
		ToMenu();
		ToGate();
		// Three wrong answers follow: a shape of the other kind, the same asked shape twice, and
		// one right shape with one wrong. Each shows "incorrect" and is cleared after 1.1 s.
		TapAt(Shapes(false)[0]);
		Host.Frame();
		Assert.Equal("incorrect", Boxed());
		Host.Run(1.1f);
		Assert.Equal("", Boxed());
		GUITexture[] asked = Shapes(true);
		TapAt(asked[0]);
		TapAt(asked[0]);
		Host.Frame();
		Assert.Equal("incorrect", Boxed());
		Host.Run(1.1f);
		TapAt(Shapes(true)[1]);
		TapAt(Shapes(false)[1]);
		Host.Frame();
		Assert.Equal("incorrect", Boxed());
		Host.Run(1.1f);
		// After the three failures the gate is still open, nothing was opened, and the right pair
		// still passes.
		Assert.Equal("ParentGate", Application.loadedLevelName);
		Assert.DoesNotContain("open:", Printed());
		foreach (GUITexture shape in Shapes(true))
			TapAt(shape);
		Host.Frame();
		Assert.Equal("correct", Boxed());
	}

	static void AssertMusic(bool on)
	{
		// Music counts as on when the AudioSource tagged "music" plays and the cross object is
		// hidden.
		Assert.Equal(on, GameObject.FindGameObjectWithTag("music").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(!on, The<MusicController>().xObj.activeSelf);
	}

	[Fact]
	public void TheMusicButtonStopsAndPlaysTheMusicAndTheNextStartRestoresIt()
	{
		ToMenu();
		AssertMusic(true);
		// (922, 691) is the music button: off stores -1 and on stores 1, and each ToMenu restart
		// shows that the stored value is restored.
		Program.Tap(922, 691);
		AssertMusic(false);
		Assert.Equal(-1, PlayerPrefs.GetInt("music"));
		ToMenu();
		AssertMusic(false);
		Program.Tap(922, 691);
		AssertMusic(true);
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		ToMenu();
		AssertMusic(true);
	}

	[Fact]
	public void TheSpeakerToggleSilencesTheTickOfAFoundWord()
	{
		ToMenu();
		GameObject off = The<SoundToggleScript>().off;
		// Three taps leave sound silenced; the SoundOff key is present exactly while the off image
		// is shown.
		foreach (bool silenced in new[] { true, false, true }) {
			Program.Tap(64, 704);
			Assert.Equal(silenced, PlayerPrefs.HasKey("SoundOff"));
			Assert.Equal(silenced, off.activeSelf);
		}
		Program.Tap(717, 38);
		Host.Run(8);
		Printed();
		// With sound off, finding the first word still solves it but prints no tick.
		Find(Puzzle().getWords()[0].word);
		Assert.True(Puzzle().getWords()[0].solved);
		Assert.DoesNotContain("sound: tick", Printed());
	}
}
