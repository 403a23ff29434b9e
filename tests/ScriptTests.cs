/*
 * Tests single game scripts, either built into a small scene or called through static helpers.
 * They cover doors, draggable tiles, word cards, buttons, sound players, the spawner,
 * camera-facing and mouse-look behaviours, and the SightWords list helpers. Scene registers a
 * builder under the name Test and starts it, so every object exists with its fields set before the
 * host runs it. Make builds components on fresh objects, At fabricates touches, and Opens checks
 * that a call loads its scene only after its fade. Tests that subscribe to static events remove
 * their handlers before they end.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Words = SightWords.Words;

public class ScriptTests : GameTest
{
	/// <summary>A scene of a camera and what the builder makes; its objects wake together once their fields are set.</summary>
	static void Scene(System.Action<Camera> build)
	{
		// The builder runs after the camera is tagged MainCamera and placed 10 units back, so
		// Camera.main resolves to it for anything the builder adds.
		Host.Scenes["Test"] = () => {
			Camera cam = Make<Camera>("Camera");
			cam.gameObject.tag = "MainCamera";
			cam.transform.position = new Vector3(0, 0, -10);
			build(cam);
		};
		Host.Start("Test");
	}

	static T Make<T>(string name, params System.Type[] parts) where T : Component
	{
		var go = new GameObject(name);
		foreach (System.Type part in parts)
			go.AddComponent(part);
		// The extra component types are on the object before T is added; only the T is returned.
		return go.AddComponent<T>();
	}

	static Touch At(int finger, float x, float y, TouchPhase phase)
	{
		// Only the finger id, position and phase are set; every other Touch field keeps its
		// default.
		return new Touch { fingerId = finger, position = new Vector2(x, y), phase = phase };
	}

	/// <summary>The call fades for about 0.7 s, then its scene loads.</summary>
	static void Opens(string scene, System.Action call)
	{
		// Captured before the call, so the first check shows the scene has not changed at 0.6 s
		// and the second shows it loaded by 0.7 s.
		string before = Application.loadedLevelName;
		call();
		Host.Run(0.6f);
		Assert.Equal(before, Application.loadedLevelName);
		Host.Run(0.1f);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void ProgressOutlastsARestartAndEachCallOpensItsScene()
	{
		ToBoard();
		// The end animation's event: through CloseDoors to the next puzzle's scene.
		Object.FindObjectsOfType<EndOfSceneAnim>()[0].AnimEnded();
		Host.Run(0.7f);
		Assert.Equal("Map_01_SpaceShip", Application.loadedLevelName);
		Host.Run(8);
		// Eight seconds after the load, the next puzzle's first word ASTRONAUT is on screen.
		Assert.Contains("ASTRONAUT", Object.FindObjectsOfType<DynamicText>().Select(t => t.GetText()));
		ToMenu();
		GameControl game = GameControl.control;
		// After returning to the menu the index is 1 and one puzzle is counted as done.
		Assert.Equal((1, 1), (game.CurrentSubActivity, PlayerPrefs.GetInt("numDone")));
		Opens("More", game.LoadMoreScreen);
		Opens("MainMenu", () => Program.Tap(51, 691));
		Opens("ParentGate", game.LoadParentGate);
		// Unlike the calls checked with Opens, this load is complete after a single frame.
		game.GetSubActivity().LoadLevel();
		Host.Frame();
		Assert.Equal("Map_01_SpaceShip", Application.loadedLevelName);
		Opens("BuyFull", game.LoadBuyFull);
		Opens("Map_01_SpaceShip", game.LoadSceneOne);
		// The tour runs for 3 s after a map loads; each of its calls stops it.
		Tour tour = Object.FindObjectsOfType<Tour>()[0];
		// Each Tour call sets its Animator speed to 0 at once. Tour is looked up again after each
		// load.
		Opens("Map_02_Crematoria", () => { tour.LoadSceneTwo(); Assert.Equal(0, tour.GetComponent<Animator>().speed); });
		tour = Object.FindObjectsOfType<Tour>()[0];
		Opens("Map_01_SpaceShip", () => { tour.LoadSceneOne(); Assert.Equal(0, tour.GetComponent<Animator>().speed); });
		// Levels holds LevelOne alone; a number past it wraps to it.
		Assert.IsType<LevelOne>(new Levels().GetLevel(1));
	}

	[Fact]
	public void ResetLevelsGoesBackToTheFirstPuzzleAndSavesItKeepingNumDone()
	{
		// Progress saved before the menu loads: ResetLevels must set the index back to 0 so the
		// board shows STOKES first, while numDone stays at 3.
		PlayerPrefs.SetInt("currentSubLevel", 3);
		PlayerPrefs.SetInt("numDone", 3);
		ToMenu();
		GameControl.control.ResetLevels();
		Assert.Equal(0, GameControl.control.CurrentSubActivity);
		ToBoard();
		Assert.Equal("STOKES", Puzzle().getWords()[0].word);
		Assert.Equal(3, PlayerPrefs.GetInt("numDone"));
	}

	/// <summary>How far the right half's left edge is from the left half's right edge: below 0 they meet.</summary>
	static float Gap(Doors doors)
	{
		Rect left = doors.leftDoor.guiTexture.pixelInset, right = doors.rightDoor.guiTexture.pixelInset;
		// The right inset's x minus the left inset's right edge; for example, left at x 0 with
		// width 512 and right at x 1536 give 1024, inside the open range the doors test checks.
		return right.x - left.x - left.width;
	}

	[Fact]
	public void DoorsOpenOnATriggerSlideShutLoadSlideOpenAndFadeToWhite()
	{
		Doors doors = null;
		BoxCollider visitor = null;
		Scene(cam => {
			doors = Make<Doors>("Doors", typeof(GUITexture));
			// Starts clear so the later fade toward white shows in its alpha alone.
			doors.guiTexture.color = Color.clear;
			doors.leftDoor = Make<GUITexture>("Left").gameObject;
			doors.rightDoor = Make<GUITexture>("Right").gameObject;
			// The halves are the doors' children: with no parenting here, they are kept alongside.
			Object.DontDestroyOnLoad(doors.leftDoor);
			Object.DontDestroyOnLoad(doors.rightDoor);
			DoorManager manager = Make<DoorManager>("DoorManager", typeof(BoxCollider));
			// Both boxes are unit size: at x 5 the visitor is clear of the manager's box at the
			// origin, and at 0.5 the two overlap.
			manager.GetComponent<BoxCollider>().isTrigger = true;
			manager.door1 = doors;
			visitor = Make<BoxCollider>("Visitor");
			visitor.transform.position = new Vector3(5, 0, 0);
		});
		string heard = "";
		// Each handler appends its name, so the order of the three events can be checked as one
		// string.
		Doors.Opening opening = () => heard += "opening ";
		Doors.Open open = () => heard += "open ";
		Doors.Closing closing = () => heard += "closing ";
		Doors.OnOpening += opening;
		Doors.OnOpen += open;
		Doors.OnClosing += closing;
		Host.Frame();
		Assert.Equal("", heard);
		visitor.transform.position = new Vector3(0.5f, 0, 0);
		Host.Frame();
		Assert.Equal("opening ", heard);
		Host.Run(1.1f);
		Assert.Equal("opening open ", heard);
		// About 1.1 s after the trigger, the halves stand fully apart.
		Assert.InRange(Gap(doors), 1000, 1100);
		doors.StartCoroutine(doors.CloseDoor("Next"));
		// Halfway through closing, the gap is about half the open width; the next scene loads once
		// the halves meet.
		Host.Run(0.5f);
		Assert.InRange(Gap(doors), 400, 600);
		Host.Run(0.4f);
		// Up to ten frames are allowed for the load, so the test does not depend on the exact
		// frame it happens in.
		for (int f = 0; f < 10 && Application.loadedLevelName == "Test"; f++)
			Host.Frame();
		// Shut as the next scene loads, and opening.
		Assert.Equal("Next", Application.loadedLevelName);
		Assert.True(Gap(doors) < 0);
		Host.Run(1.1f);
		// Closing for the load raises closing, and then the new scene's doors raise opening and
		// open again.
		Assert.Equal("opening open closing opening open ", heard);
		Assert.InRange(Gap(doors), 1000, 1100);
		doors.EndScene("Last");
		Host.Run(0.5f);
		// Half a second into EndScene the doors' own texture is partly opaque; after another half
		// second Last has loaded and the texture is enabled and near opaque.
		Assert.InRange(doors.guiTexture.color.a, 0.5f, 0.95f);
		Host.Run(0.5f);
		Assert.Equal("Last", Application.loadedLevelName);
		Assert.True(doors.guiTexture.color.a > 0.95f && doors.guiTexture.enabled);
		Doors.OnOpening -= opening;
		Doors.OnOpen -= open;
		Doors.OnClosing -= closing;
	}

	/// <summary>A tile in the middle of the screen, (448, 320) to (576, 448), with its clip and solved marker.</summary>
	static DragTile Tile()
	{
		DragTile tile = null;
		Scene(cam => {
			tile = Make<DragTile>("Tile", typeof(GUITexture), typeof(GUIText));
			// Placed by its pixel inset alone.
			tile.transform.localScale = Vector3.zero;
			tile.solvedObj = Make<SpriteRenderer>("Solved").gameObject;
		});
		// Set after the scene starts; this clip is what the pulse's sound line reports as A.
		tile.TextClip = Resources.Load<AudioClip>("A");
		return tile;
	}

	[Fact]
	public void ATileFollowsAFingerMarksItsSolvingFadesAndPulses()
	{
		DragTile tile = Tile(), dropped = null;
		GUITexture face = tile.guiTexture;
		DragTile.Dropped drop = t => dropped = t;
		DragTile.OnDropped += drop;
		Host.Frame(At(0, 520, 390, TouchPhase.Began));
		Host.Frame(At(0, 620, 290, TouchPhase.Moved));
		Host.Frame(At(0, 620, 290, TouchPhase.Ended));
		DragTile.OnDropped -= drop;
		Assert.Same(tile, dropped);
		// The finger moved by (100, -100), so the centre goes from (512, 384) to (612, 284), and
		// the text offset follows it.
		Assert.Equal(new Vector2(612, 284), face.pixelInset.center);
		Assert.Equal(new Vector2(612, 284), tile.guiText.pixelOffset);
		// ResetPosition puts the tile back where the drag began.
		tile.ResetPosition();
		Assert.Equal(new Vector2(512, 384), face.pixelInset.center);
		tile.Solved = true;
		// Setting Solved adds a second SpriteRenderer beside the Solved template, and it stands at
		// the camera's own position, (0, 0, -10).
		Assert.Equal(new Vector3(0, 0, -10), Object.FindObjectsOfType<SpriteRenderer>()[1].transform.position);
		tile.StartCoroutine(tile.FadeOut());
		Host.Run(0.2f);
		// After 0.2 s of fading out, the text alpha is below 0.1 and the texture alpha below 0.05;
		// fading in brings the text above 0.9 but the texture only above 0.45.
		Assert.True(tile.guiText.color.a < 0.1f && face.color.a < 0.05f);
		tile.StartCoroutine(tile.FadeIn());
		Host.Run(0.2f);
		Assert.True(tile.guiText.color.a > 0.9f && face.color.a > 0.45f);
		Printed();
		// Placed as a board places it, the tile pulses where it stands and ends at its own size.
		tile.SetTileRect(new Rect(10, 20, 128, 128));
		tile.StartCoroutine(tile.ExpandContract(0.5f, 1));
		// The clip sounds as soon as the pulse starts, before any time passes.
		Assert.Equal("sound: A", Printed().Trim());
		Host.Run(0.5f);
		Assert.True(tile.guiText.fontSize > 150 && face.pixelInset.width > 150);
		Host.Run(0.6f);
		Assert.Equal(108, tile.guiText.fontSize);
		Assert.Equal(new Rect(10, 20, 128, 128), face.pixelInset);
	}

	[Fact]
	public void OnlyTheFingerThatBeganOnATileMovesOrDropsIt()
	{
		DragTile tile = Tile();
		int drops = 0;
		DragTile.Dropped drop = t => drops++;
		DragTile.OnDropped += drop;
		// Finger 0 began off the tile, so its moves and its end are ignored; finger 2 begins on
		// the tile after finger 1 already has, and its end drops nothing.
		Host.Frame(At(0, 100, 100, TouchPhase.Began));
		Host.Frame(At(0, 300, 300, TouchPhase.Moved), At(1, 512, 384, TouchPhase.Began));
		Host.Frame(At(0, 200, 200, TouchPhase.Moved), At(2, 512, 384, TouchPhase.Began));
		Host.Frame(At(0, 200, 200, TouchPhase.Ended), At(2, 512, 384, TouchPhase.Ended));
		Assert.Equal((0, new Vector2(512, 384)), (drops, tile.guiTexture.pixelInset.center));
		Host.Frame(At(1, 600, 400, TouchPhase.Moved));
		Host.Frame(At(1, 600, 400, TouchPhase.Ended));
		// Finger 1, the first to begin on the tile, moves it to (600, 400), and its end is the
		// single drop.
		Assert.Equal((1, new Vector2(600, 400)), (drops, tile.guiTexture.pixelInset.center));
		tile.Solved = true;
		// Once the tile is solved, a touch that begins on it neither moves it nor drops it.
		Host.Frame(At(3, 600, 400, TouchPhase.Began));
		Host.Frame(At(3, 700, 500, TouchPhase.Moved));
		Host.Frame(At(3, 700, 500, TouchPhase.Ended));
		DragTile.OnDropped -= drop;
		Assert.Equal((1, new Vector2(600, 400)), (drops, tile.guiTexture.pixelInset.center));
	}

	[Fact]
	public void AWordCardSaysItsWordMovesPulsesAndMarksItsSolving()
	{
		WordScript word = null;
		Scene(cam => {
			word = Make<WordScript>("Word", typeof(DynamicText), typeof(MeshRenderer));
			word.solvedObj = Make<SpriteRenderer>("Solved").gameObject;
			word.preSolved = Make<SpriteRenderer>("PreSolved").gameObject;
			word.lerpColor = Color.red;
			word.transform.position = new Vector3(2, 1, 0);
		});
		// The card shows too, but the sound it plays is the clip named two.
		word.SetWordValue("too");
		Printed();
		word.PlaySound();
		Assert.Equal("sound: two", Printed().Trim());
		// Center brings the card to the origin within 0.5 s, and Uncenter returns it to where it
		// stood.
		word.StartCoroutine(word.Center(0.5f));
		Host.Run(0.6f);
		Assert.Equal(Vector3.zero, word.transform.position);
		word.StartCoroutine(word.Uncenter(0.5f));
		Host.Run(0.6f);
		Assert.Equal(new Vector3(2, 1, 0), word.transform.position);
		DynamicText text = word.GetComponent<DynamicText>();
		word.StartCoroutine(word.ExpandContract(0.2f, 1));
		Assert.Equal("sound: two", Printed().Trim());
		Host.Run(0.5f);
		// Midway through the pulse the card is scaled past 1.19, coloured toward red so green is
		// nearly gone, and moved forward to z -1; when the pulse ends, all three are back to their
		// starting values.
		Assert.True(word.transform.localScale.x > 1.19f && text.color.g < 0.05f && word.transform.position.z == -1);
		Host.Run(0.6f);
		Assert.True(word.transform.localScale == Vector3.one && text.color.Equals(Color.white) && word.transform.position.z == 0);
		word.StartCoroutine(word.ExpandContractNoZ(0.2f, 1));
		// The sorting order is 6 at once, before any frame runs.
		Assert.Equal(6, word.renderer.sortingOrder);
		Assert.Equal("sound: two", Printed().Trim());
		Host.Run(1.1f);
		word.SetSolved();
		word.SetPreSolved();
		// After SetSolved and SetPreSolved the word value is empty, and each call places a clone
		// of its marker at the card's position.
		Assert.Equal("", word.GetWordValue());
		// Skip(2) passes over the two templates made in the builder, which the test expects to
		// come first.
		var clones = Object.FindObjectsOfType<SpriteRenderer>().Skip(2).Select(s => s.gameObject.name + s.transform.position);
		Assert.Equal(new[] { "Solved(Clone)(2.0, 1.0, 0.0)", "PreSolved(Clone)(2.0, 1.0, 0.0)" }, clones);
	}

	[Fact]
	public void GetListKeepsALevelsWordsPaddingWithEarlierOnesOrPrunesThemWithoutRepeats()
	{
		for (int n = 0; n < 20; n++) {
			// Level 2 asked for 8 words keeps its six words first and pads with two distinct
			// earlier words; level 0 asked for 5 is cut to five of its own words without repeats.
			// Twenty rounds exercise the random choices.
			Words[] padded = SightWords.GetList(2, 8), pruned = SightWords.GetList(0, 5);
			Assert.Equal(SightWords.wordListTwo, padded.Take(6));
			Assert.Equal(8, padded.Distinct().Count());
			Assert.Empty(padded.Skip(6).Except(SightWords.wordListZero.Concat(SightWords.wordListOne)));
			Assert.Equal(5, pruned.Distinct().Count());
			Assert.Empty(pruned.Except(SightWords.wordListZero));
		}
		// Asking level 3 for 6 words returns the list array itself, not a copy.
		Assert.Same(SightWords.wordListThree, SightWords.GetList(3, 6));
	}

	[Fact]
	public void GetValueSpellsEveryKeywordWordAndGetSoundSharesClipsBetweenSoundAlikes()
	{
		foreach (Words word in System.Enum.GetValues(typeof(Words)))
			Assert.DoesNotContain("_x", SightWords.GetValue(word));
		Assert.Equal(new[] { "do", "I", "while", "went" }, new[] { Words.do_x, Words.i, Words.while_x, Words.went }.Select(SightWords.GetValue));
		// The string overload shares clips between words that sound alike: four plays for, too and
		// two both play two, their plays there, and each plays silent.
		Assert.Equal(new[] { "for", "two", "two", "there", "silent", "ran" },
			new[] { "four", "two", "too", "their", "each", "ran" }.Select(w => SightWords.GetSound(w).name));
		// The enum overload maps differently: too plays to, while each and if both play silent.
		Assert.Equal(new[] { "to", "silent", "silent", "do", "went", "ran" },
			new[] { Words.too, Words.each, Words.if_x, Words.do_x, Words.went, Words.ran }.Select(w => new SightWords().GetSound(w).name));
	}

	[Fact]
	public void MixUpAndCombineListsLoseAndRepeatNoWord()
	{
		for (int n = 0; n < 20; n++) {
			// MixUp keeps the same words, compared after sorting; CombineLists to 8 keeps all of
			// list four and adds three from list eleven without repeats.
			Assert.Equal(SightWords.wordListOne.OrderBy(w => w), SightWords.MixUp(SightWords.wordListOne).OrderBy(w => w));
			Words[] combined = SightWords.CombineLists(8, SightWords.wordListFour, SightWords.wordListEleven);
			Assert.Equal(8, combined.Distinct().Count());
			Assert.Empty(SightWords.wordListFour.Except(combined));
			Assert.Equal(3, combined.Intersect(SightWords.wordListEleven).Count());
		}
	}

	[Fact]
	public void TheMapSpinsTheBillboardFacesTheCameraLevelAndTheViewTurnsWithTheMouse()
	{
		Worldmap map = null;
		BillboardLaub board = null;
		MouseLook look = null;
		Scene(cam => {
			map = Make<Worldmap>("Worldmap");
			board = Make<BillboardLaub>("Billboard");
			board.transform.position = new Vector3(5, 2, 0);
			look = Make<MouseLook>("View", typeof(Rigidbody));
		});
		Host.Axes["Mouse X"] = 1;
		Host.Axes["Mouse Y"] = 2;
		Host.Run(1);
		// Over one second the map's yaw reaches 3 degrees.
		Assert.Equal(3, map.transform.localEulerAngles.y, 3);
		// From (5, 2, 0) to the camera at (0, 0, -10): turned about the vertical axis only.
		Assert.Equal(0, board.transform.localEulerAngles.x);
		// The horizontal direction to the camera is (-5, -10); atan2(-5, -10) is about -153.4
		// degrees, which reads as 206.57.
		Assert.InRange(board.transform.localEulerAngles.y, 206.5f, 206.6f);
		// 50 frames of 15 degrees of yaw; the pitch stops at 60.
		Assert.Equal(new Vector3(300, 30, 0), look.transform.localEulerAngles);
		Assert.True(look.rigidbody.freezeRotation);
	}

	[Fact]
	public void ASpawnStartsOnTheSideItFacesAwayFromAndIsRemovedOncePastTheFarEdge()
	{
		Spawner spawner = null;
		Rigidbody2D character = null;
		Scene(cam => {
			spawner = Make<Spawner>("Spawner");
			character = Make<Rigidbody2D>("Character", typeof(SpriteRenderer));
			character.gameObject.SetActive(false);
		});
		var sides = new SortedSet<float>();
		for (int n = 0; n < 30; n++) {
			spawner.StartCoroutine(spawner.Spawn(character));
			// The template was deactivated, so FindObjectsOfType skips it and each spawn must
			// leave exactly one body.
			Rigidbody2D body = Assert.Single(Object.FindObjectsOfType<Rigidbody2D>());
			Transform place = body.transform;
			float side = place.position.x;
			sides.Add(side);
			// A body placed on the right at x 10 is flipped to scale -1; one placed on the left
			// keeps scale 1.
			Assert.Equal(side > 0 ? -1 : 1, place.localScale.x);
			// The loop ends once the body is destroyed, since Unity's bool conversion turns false
			// for a destroyed object; 100 frames is the limit.
			for (int f = 0; body && f < 100; f++)
				Host.Frame();
			Assert.False(body);
			Assert.True(side > 0 ? place.position.x < -10 : place.position.x > 10);
		}
		// Thirty spawns must have used both sides, and only x -10 and x 10.
		Assert.Equal(new[] { -10f, 10f }, sides);
	}

	[Fact]
	public void ButtonsRaiseTheirEventsAndTheEndAnimationStarts()
	{
		Toggle toggle = null;
		HintButton hint = null;
		EndOfSceneAnim end = null;
		Scene(cam => {
			Make<Speaker>("Speaker", typeof(BoxCollider2D)).position = Speaker.Position.topLeft;
			Make<SpeakerButton>("SpeakerButton", typeof(BoxCollider2D));
			toggle = Make<Toggle>("Toggle", typeof(BoxCollider2D));
			toggle.toggleOn = new GameObject("On");
			toggle.toggleOff = new GameObject("Off");
			hint = Make<HintButton>("Hint", typeof(SpriteRenderer), typeof(BoxCollider));
			hint.cam = cam;
			end = Make<EndOfSceneAnim>("End", typeof(Animator));
		});
		string heard = "";
		Speaker.PlaySound play = () => heard += "play ";
		SpeakerButton.PlaySound sound = () => heard += "sound ";
		Toggle.ToggleOn on = source => heard += source.name + " on ";
		Toggle.ToggleOff off = source => heard += source.name + " off ";
		HintButton.GiveHint give = () => heard += "hint ";
		Speaker.OnPlay += play;
		SpeakerButton.OnPlaySound += sound;
		Toggle.OnToggleOn += on;
		Toggle.OnToggleOff += off;
		HintButton.OnHint += give;
		Host.Frame();
		// The toggle starts off, so the first tap turns it on and the second turns it off.
		Assert.False(toggle.toggleOn.activeSelf);
		// The speaker in its top-left corner, the speaker button at the bottom right, the toggle in the middle.
		Program.Tap(154, 691);
		Program.Tap(973, 54);
		Program.Tap(512, 384);
		Assert.True(toggle.toggleOn.activeSelf);
		Program.Tap(512, 384);
		Assert.True(!toggle.toggleOn.activeSelf && toggle.toggleOff.activeSelf);
		// The hint button, bottom left, takes taps once faded in.
		Program.Tap(67, 77);
		hint.StartFadeIn(0.2f);
		Host.Run(0.3f);
		Program.Tap(67, 77);
		Speaker.OnPlay -= play;
		SpeakerButton.OnPlaySound -= sound;
		Toggle.OnToggleOn -= on;
		Toggle.OnToggleOff -= off;
		HintButton.OnHint -= give;
		Assert.Equal("play sound Toggle on Toggle off hint ", heard);
		end.StartAnim();
		Assert.True(end.GetComponent<Animator>().GetBool("start"));
	}

	[Fact]
	public void OneSoundManagerPlaysEffectsAndSoundControllerPlaysTheClipNamedByTheWord()
	{
		SoundController words = null;
		Scene(cam => {
			words = Make<SoundController>("Words");
			// Every public AudioClip field is filled from the resource with the same name.
			foreach (System.Reflection.FieldInfo clip in typeof(SoundController).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
				clip.SetValue(words, Resources.Load<AudioClip>(clip.Name));
		});
		Printed();
		words.PlaySound("owl");
		words.PlaySound("spaceship");
		// Only the owl line is printed; the spaceship call adds no sound line.
		Assert.Equal("sound: owl", Printed().Trim());
		Host.Start("Splash");
		SoundManager sounds = SoundManager.instance;
		Application.LoadLevel("Splash");
		Host.Run(0.1f);
		// Loading Splash again leaves the earlier SoundManager as the only one.
		Assert.Same(sounds, Assert.Single(Object.FindObjectsOfType<SoundManager>()));
		Printed();
		sounds.PlayDoorSound();
		// The door sound leaves pitch at 1 and volume at 0.5; RandomizeSfx then picks a pitch in
		// 0.95 to 1.05 and a volume in 0.1 to 0.3, and PlaySingle sets pitch back to 1.
		Assert.Equal((1f, 0.5f), (sounds.efxSource.pitch, sounds.efxSource.volume));
		sounds.RandomizeSfx();
		Assert.InRange(sounds.efxSource.pitch, 0.95f, 1.05f);
		Assert.InRange(sounds.efxSource.volume, 0.1f, 0.3f);
		sounds.PlaySingle(Resources.Load<AudioClip>("bell"));
		Assert.Equal(1, sounds.efxSource.pitch);
		// The randomised effect is heard as tick, between the door and the bell.
		Assert.Equal("sound: door|sound: tick|sound: bell", Printed().Trim().Replace("\n", "|"));
	}

	[Fact]
	public void ScaleHelpersReturnTrueFractions()
	{
		// At 1280 by 720 the expected scales are 1.5, 8/3 and 2.25; the finally block restores
		// 1024 by 768 even if an assertion fails.
		Screen.SetResolution(1280, 720, true);
		try {
			Assert.Equal(1.5f, ScaleUtils.GetVerticalSpeedScale());
			Assert.Equal(8 / 3.0, ScaleUtils.GetHorizontalScale(), 5);
			Assert.Equal(2.25f, ScaleUtils.GetVerticalScale());
		} finally {
			Screen.SetResolution(1024, 768, true);
		}
	}
}
