/*
 * Registers a builder for each scene name and defines what each builds: a main camera, the game's
 * scripts, and the objects and inspector values those scripts read, linked by assigning fields
 * directly. The host runs a builder while loading a scene and wakes the new components only after
 * it returns, so no Awake runs before every field below is set. Both map scenes share one builder.
 * Tappable objects get a 2D or 3D collider so a touch's ray can reach them, and sounds, textures
 * and materials come from Resources.Load by name.
 */
using UnityEngine;

/// <summary>
/// What each scene of the game holds: its objects and the inspector values that their scripts read.
/// No art ships, so textures, materials and sounds are blank placeholders named by their use.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// These keys are the names that Host.Start and Application.LoadLevel look up.
		Host.Scenes["Splash"] = Splash;
		Host.Scenes["MainMenu"] = MainMenu;
		Host.Scenes["ParentGate"] = ParentGate;
		Host.Scenes["BuyFull"] = BuyFull;
		Host.Scenes["More"] = More;
		Host.Scenes["Map_01_SpaceShip"] = Map;
		Host.Scenes["Map_02_Crematoria"] = Map;
	}

	/// <summary>
	/// Components are added in the order given; passing a type twice adds two, as Splash does for
	/// its audio sources.
	/// </summary>
	static GameObject Make(string name, params System.Type[] parts)
	{
		var go = new GameObject(name);
		foreach (System.Type part in parts)
			go.AddComponent(part);
		return go;
	}

	/// <summary>
	/// Camera.main only returns a live camera tagged MainCamera; without the tag, touches hit
	/// nothing and Show prints only the scene name.
	/// </summary>
	static Camera MakeCamera(float z)
	{
		GameObject go = Make("Camera", typeof(Camera));
		go.tag = "MainCamera";
		go.transform.position = new Vector3(0, 0, z);
		return go.GetComponent<Camera>();
	}

	/// <summary>A button with a flat collider two units wide and one high.</summary>
	static GameObject Button(string name, System.Type script)
	{
		// At orthographic size 5 on a 1024 x 768 screen one unit is 76.8 pixels, so the collider
		// covers about 154 x 77 pixels.
		GameObject go = Make(name, typeof(BoxCollider2D), script);
		go.GetComponent<BoxCollider2D>().size = new Vector2(2, 1);
		return go;
	}

	static void Splash()
	{
		MakeCamera(-10);
		Make("GameControl", typeof(GameControl));
		GameObject fader = Make("Fader", typeof(GUITexture));
		// Zero scale and a clear colour start the fader as an invisible picture; Show skips
		// GUITextures with zero alpha.
		fader.transform.localScale = Vector3.zero;
		fader.GetComponent<GUITexture>().color = Color.clear;
		fader.AddComponent<SceneFadeInOut>();
		// Two audio sources on one object: the first plays music, the second effects, in the order
		// Make added them.
		GameObject music = Make("Music", typeof(AudioSource), typeof(AudioSource));
		// Show finds this object by its "music" tag to report whether music plays.
		music.tag = "music";
		SoundManager sounds = music.AddComponent<SoundManager>();
		sounds.musicSource = music.GetComponents<AudioSource>()[0];
		sounds.musicSource.clip = Resources.Load<AudioClip>("music");
		sounds.efxSource = music.GetComponents<AudioSource>()[1];
		sounds.doorSound = Resources.Load<AudioClip>("door");
		sounds.tick = Resources.Load<AudioClip>("tick");
		Make("Splash", typeof(Splash));
	}

	static void MainMenu()
	{
		Camera cam = MakeCamera(-10);
		Make("MainMenu", typeof(global::MainMenu));
		GameObject title = Make("TitleText", typeof(DynamicText), typeof(TitleText));
		title.GetComponent<DynamicText>().SetText("Word Search");
		title.GetComponent<TitleText>().cam = cam;
		Button("Play", typeof(PlayButtonScript)).GetComponent<PlayButtonScript>().cam = cam;
		// This button also carries a DynamicText.
		Button("buy", typeof(MoreButton)).AddComponent<DynamicText>();
		Button("Exit", typeof(ExitButton));
		MusicButton(cam, false).pos = new Vector3(0.9f, 0.9f, 5);
		// The marker sprite is created separately and handed to the toggle as its off field.
		GameObject off = Make("SoundOffMarker", typeof(SpriteRenderer));
		Make("SoundToggle", typeof(BoxCollider), typeof(SoundToggleScript)).GetComponent<SoundToggleScript>().off = off;
	}

	/// <summary>The music button and its X; in a map it fades with the board.</summary>
	static MusicController MusicButton(Camera cam, bool grid)
	{
		// The X is made first so it can be given to the controller; the grid flag sets both
		// gridScreen and fade.
		GameObject x = Make("MusicX", typeof(SpriteRenderer));
		GameObject button = Make("Music", typeof(SpriteRenderer), typeof(CircleCollider2D));
		MusicController music = button.AddComponent<MusicController>();
		music.cam = cam;
		music.xObj = x;
		music.gridScreen = grid;
		music.fade = grid;
		return music;
	}

	static void ParentGate()
	{
		Camera cam = MakeCamera(-10);
		GameObject question = Make("Question", typeof(DynamicText));
		// With the camera at z -10, viewport (0.5, 0.85, 10) becomes world (0, 3.5, 0): x is (2 *
		// 0.5 - 1) * 5 * aspect = 0 and y is (2 * 0.85 - 1) * 5 = 3.5.
		question.transform.position = cam.ViewportToWorldPoint(new Vector3(0.5f, 0.85f, 10));
		GameObject gateObject = Make("ParentGate");
		global::ParentGate gate = gateObject.AddComponent<global::ParentGate>();
		// A new skin carries its own label and box styles, each with a font size of its own.
		gate.parentGateSkin = new GUISkin();
		gate.questionText = question.GetComponent<DynamicText>();
		// Each shape is its own object, handed to the gate by field.
		gate.circle1 = Shape("circle1");
		gate.circle2 = Shape("circle2");
		gate.star1 = Shape("star1");
		gate.star2 = Shape("star2");
		gate.square1 = Shape("square1");
		gate.sqaure2 = Shape("square2");
		gate.triangle1 = Shape("triangle1");
		gate.triangle2 = Shape("triangle2");
		Button("Cancel", typeof(CancelButton)).GetComponent<CancelButton>().cam = cam;
	}

	/// <summary>A shape picture placed by its pixel inset alone.</summary>
	static GUITexture Shape(string name)
	{
		GameObject go = Make(name, typeof(GUITexture));
		go.transform.localScale = Vector3.zero;
		// White gives alpha 1, so Show lists each shape as a picture.
		go.GetComponent<GUITexture>().color = Color.white;
		return go.GetComponent<GUITexture>();
	}

	static void BuyFull()
	{
		Camera cam = MakeCamera(-10);
		// The text and the script share one object.
		Make("BuyFull", typeof(DynamicText), typeof(global::BuyFull)).GetComponent<global::BuyFull>().cam = cam;
		Button("Later", typeof(LaterButton));
		Button("Cancel", typeof(CancelButton)).GetComponent<CancelButton>().cam = cam;
	}

	static void More()
	{
		MakeCamera(-10);
		Make("MoreApps", typeof(MoreApps));
		Button("Home", typeof(Home));
	}

	/// <summary>Map_01_SpaceShip and Map_02_Crematoria hold the same: the tour, the panel and the board.</summary>
	static void Map()
	{
		// This camera sits at z -30 instead of the -10 used by the other scenes.
		Camera cam = MakeCamera(-30);
		SceneController controller = Make("SceneController", typeof(SceneController)).GetComponent<SceneController>();
		GameObject tour = Make("Tour", typeof(Animator), typeof(Tour));
		Animator animator = tour.GetComponent<Animator>();
		// The tour's clip stops at a point three seconds after it starts or restarts.
		animator.length = 3;
		// Advance sends PauseTour to the tour's object on the frame when clip time passes 3, about
		// 150 frames of 0.02 seconds; since length is also 3, the clip then wraps to its start.
		animator.events.Add(new AnimationEvent { time = 3, functionName = "PauseTour" });
		controller.tour = animator;
		tour.GetComponent<Tour>().sceneController = controller;
		// A white colour makes the panel fully opaque.
		GameObject panel = Make("GridScreen", typeof(GUITexture), typeof(GridScreen));
		panel.GetComponent<GUITexture>().color = Color.white;
		panel.GetComponent<GridScreen>().sceneController = controller;

		// One letter cell: the grid is 85% of 768 pixels over ten cells, 0.85 world units.
		GameObject letter = Make("Letter", typeof(DynamicText), typeof(MeshRenderer), typeof(BoxCollider), typeof(LetterToggleScript));
		// The depth is thin, so only x and y decide a hit.
		letter.GetComponent<BoxCollider>().size = new Vector3(0.85f, 0.85f, 0.1f);
		// The hint and home buttons differ in collider: a 3D box for the hint, a 2D box for home.
		GameObject hint = Make("Hint", typeof(SpriteRenderer), typeof(BoxCollider), typeof(HintButton));
		hint.GetComponent<HintButton>().cam = cam;
		GameObject home = Make("Home", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(HomeButtonScript));
		home.GetComponent<HomeButtonScript>().cam = cam;
		MusicButton(cam, true);

		// The game script receives the camera, the tile and the buttons built above, and assets
		// loaded by name, all through its fields.
		MainGameScript game = Make("MainGameScript").AddComponent<MainGameScript>();
		game.gridCamera = cam;
		// Show reports "stars played" once this particle system is playing.
		game.stars = Make("Stars", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
		game.capTex = Resources.Load<Texture2D>("cap");
		game.redCap = Resources.Load<Texture2D>("redCap");
		game.lineMaterial = Resources.Load<Material>("line");
		game.hintButton = hint;
		game.homeButton = home;
		game.letterTile = letter.GetComponent<LetterToggleScript>();
		Make("EndOfSceneAnim", typeof(Animator), typeof(EndOfSceneAnim));
	}
}
