/*
 * Builds each scene of the game out of engine objects. Register gives each level name a builder,
 * and the order of the calls fixes the level indexes, so BralaZa is index 0, the level Boot loads.
 * When a load goes through, the engine is cleared and the builder runs. It creates objects through
 * Make and its wrappers Gui, Art and Text, adds the game's scripts and fills their public fields
 * with those objects and with blank assets.
 */
using UnityEngine;

public static class Scenes {

	public static void Register () {
		Application.AddLevel("BralaZa", Logo);
		Application.AddLevel("SplashScreen", Splash);
		Application.AddLevel("MainMenu", Menu);
		// The page name is also the sprite name, which is what Show prints.
		Application.AddLevel("Help", () => Page("Help"));
		Application.AddLevel("About Us", () => Page("About Us"));
		// Both race levels use the same builder, so they start out identical.
		Application.AddLevel("GameScene", Race);
		Application.AddLevel("GameScene 1", Race);
	}

	static void Logo () {
		MainCamera(0, 0);
		Art("BralaZa", 0, 0, 6, 10).gameObject.AddComponent<BralaZa>();
	}

	static void Splash () {
		MainCamera(0, 0);
		Art("SplashScreen", 0, 0, 6, 10).gameObject.AddComponent<WaitSecond>();
	}

	static void Page (string name) {
		GameObject camera = MainCamera(0, 0);
		camera.AddComponent<AspectRatio_HighScore>();
		camera.AddComponent<Back_Button>();
		Art(name, 0, 0, 6, 10);
	}

	static void Menu () {
		// The menu camera sits at x 27, and ExitPop is placed at that same spot so that it falls
		// inside the camera's view.
		GameObject camera = MainCamera(27, 0);
		// Play with no clip keeps isPlaying true until the source is paused, stopped or disabled.
		camera.AddComponent<AudioSource>().Play();
		camera.AddComponent<AspectRatio_Menu>();
		ButtonAction menu = camera.AddComponent<ButtonAction>();
		menu.Title = Gui("Title", 0.5f, 0.8f, 300, 100).gameObject;
		// Gui positions are viewport fractions: Title at 0.5 is on screen, while Mode_Title, Mode1
		// and Mode2 at x 1.5 start to the right of it.
		menu.Mode_Title = Gui("Mode_Title", 1.5f, 0.5f, 300, 60).gameObject;
		menu.PlayButton = Make("PlayButton", 0.786f, 0.03f);
		// Children at 0, 0 take their parent's position, so both play images sit at 0.786, 0.03,
		// and only the yellow one starts enabled.
		menu.Play_Yellow = Gui("Play_Yellow", 0, 0, 100, 40, menu.PlayButton);
		menu.Play_Red = Gui("Play_Red", 0, 0, 100, 40, menu.PlayButton);
		menu.Play_Red.enabled = false;
		menu.Mode1_Play = Gui("Mode1", 1.5f, 0.31f, 200, 80);
		menu.Mode1 = menu.Mode1_Play.gameObject;
		menu.Mode2_Play = Gui("Mode2", 1.5f, 0.66f, 200, 80);
		menu.Mode2 = menu.Mode2_Play.gameObject;
		menu.AboutUs = Gui("AboutUs", 0.5f, 0.075f, 100, 40);
		menu.Setting = Gui("Setting", 0.86f, 0.34f, 100, 40);
		GUITexture settingBG = Gui("SettingBG", 0.86f, 0.34f, 0, 0);
		// ScrollSetting receives three textures, named Setting0 to Setting2.
		settingBG.gameObject.AddComponent<ScrollSetting>().texture = Blank<Texture>("Setting", 3);
		menu.SettingBG = settingBG.gameObject;
		menu.HelpButton = Gui("HelpButton", -0.86f, 0.47f, 100, 40);
		menu.Audio = Make("Audio", -1.27f, 0.725f);
		Audio_Mute mute = menu.Audio.AddComponent<Audio_Mute>();
		// These offsets are added to the parent's -1.27, 0.725, so both icons start off-screen at
		// -1.68, 0.625.
		mute.Audio_1 = Gui("Audio_1", -0.41f, -0.1f, 60, 60, menu.Audio);
		mute.Audio_2 = Gui("Audio_2", -0.41f, -0.1f, 60, 60, menu.Audio);
		mute.Audio_2.enabled = false;
		HighScore scores = camera.AddComponent<HighScore>();
		// These texts have no renderer, so Show lists them whenever their text is non-empty,
		// wherever they are placed.
		scores.GuiText_Mode1 = Text("HighScores_Mode_1", 35, -1.52f, null);
		scores.GuiText_Mode2 = Text("HighScores_Mode_2", 35, 2, null);
		scores.playerGuiText_Mode1 = Text("PlayerScores_Mode_1", 35, -0.89f, null);
		scores.playerGuiText_Mode2 = Text("PlayerScores_Mode_2", 35, 2.62f, null);
		menu.HighScores_Mode_1 = scores.GuiText_Mode1.gameObject;
		menu.HighScores_Mode_2 = scores.GuiText_Mode2.gameObject;
		menu.PlayerScores_Mode_1 = scores.playerGuiText_Mode1.gameObject;
		menu.PlayerScores_Mode_2 = scores.playerGuiText_Mode2.gameObject;
		SpriteRenderer exitPop = Art("ExitPop", 27, 0, 4, 2);
		exitPop.enabled = false;
		menu.ExitPop = exitPop.gameObject;
		menu.ExitImages = Blank<Sprite>("Exit", 5);
	}

	static void Race () {
		// Children of the race camera follow it, since a child's position is its parent's position
		// plus its local offset; SwitchPoint, for example, starts at world 0, 4.
		GameObject camera = MainCamera(0, 9);
		camera.AddComponent<AudioSource>();
		camera.AddComponent<AspectRatio>();
		camera.AddComponent<Audio>();
		Make("SwitchPoint", 0, -5, camera);

		GameObject clock = Make("Time GUI", -2, 4.5f, camera);
		TimeLeft timeLeft = clock.AddComponent<TimeLeft>();
		timeLeft.GuiText = clock.AddComponent<TextMesh>();
		timeLeft.DangerTime = new AudioClip { name = "DangerTime" };
		clock.AddComponent<Animator>();
		clock.AddComponent<AudioSource>();

		camera.AddComponent<DistLeft>().progressPlayer = Art("ProgressPlayer", 2.25f, -1.1f, 0.2f, 0.2f, camera).gameObject;
		camera.AddComponent<playerScore>().GuiText = Text("Score", 0, 4.5f, camera);

		GameObject enemy = Car("Enemy", 0, 0);
		// The enemy car is a template. Once it is out of the object list it gets no Start, Update,
		// physics or Show line. Copies made with Object.Instantiate are listed again and carry the
		// Enemy script and these fields with them.
		Engine.objects.Remove(enemy);
		Enemy traffic = enemy.AddComponent<Enemy>();
		traffic.enemy = enemy;
		// The Enemy script gets six car sprites, named Car0 to Car5.
		traffic.enemySprite = Blank<Sprite>("Car", 6);

		GameObject car = Car("Player", -0.75f, 5);
		car.AddComponent<AudioSource>();
		Player player = car.AddComponent<Player>();
		// Three road pieces, each 10 high, centred at y 5, 15 and 25, cover y 0 to 30 without
		// gaps.
		player.Road_1 = Art("Road_1", 0, 5, 3, 10).gameObject;
		player.Road_2 = Art("Road_2", 0, 15, 3, 10).gameObject;
		player.Road_3 = Art("Road_3", 0, 25, 3, 10).gameObject;
		player.speedText = Text("Speed", 2, 4.5f, camera);
		player.enemy = enemy;
		player.CollisionSparks = Make("CollisionSparks", 0, 0);
		player.CollisionSparks.AddComponent<ParticleEmitter>();

		GameObject banner = Art("Start", 0, 8, 3, 1).gameObject;
		// The banner has a body but no collider, so physics moves it by its velocity but never
		// collides it.
		banner.AddComponent<Rigidbody2D>();
		banner.AddComponent<Start_Game>();
		Art("StartLine", 0, 6.25f, 3, 0.5f).gameObject.AddComponent<StartLine>();

		GameObject countDown = Art("CountDown", 0, 9, 2, 2).gameObject;
		// Once the Count bool has been true for 3 seconds, StartCount is sent to this object.
		countDown.AddComponent<Animator>().AddClipEvent("Count", 3, "StartCount");
		countDown.AddComponent<AudioSource>().clip = new AudioClip { name = "CountDown", length = 4 };
		countDown.AddComponent<CountDown>();
		Gui("TapToStart", 0.5f, 0.5f, 300, 60).gameObject.AddComponent<TapToStart>();

		GameObject levelClear = Make("LevelClear", 0, 1, camera);
		// A disabled plain renderer keeps the level-clear text out of Show until a script enables
		// it.
		levelClear.AddComponent<Renderer>().enabled = false;
		Animator splash = levelClear.AddComponent<Animator>();
		// Each of these bools, once held true for 2 seconds, sends its own destroy message.
		splash.AddClipEvent("LevelClear", 2, "DestroyLevelSplash");
		splash.AddClipEvent("TimeBonus", 2, "DestroyTimeBonus");
		levelClear.AddComponent<AudioSource>();
		LevelClear clear = levelClear.AddComponent<LevelClear>();
		clear.GuiText = levelClear.AddComponent<TextMesh>();
		clear.LevelClearSound = new AudioClip { name = "LevelClear" };

		SpriteRenderer newBest = Art("NewHighScore", 0, -1, 3, 1, camera);
		newBest.enabled = false;
		// The banner stays hidden until it is enabled; after its NewHighScore bool has been true
		// for 2 seconds, DestroyIt is sent.
		newBest.gameObject.AddComponent<Animator>().AddClipEvent("NewHighScore", 2, "DestroyIt");
		newBest.gameObject.AddComponent<NewHighScoreAnimate>();

		PauseMenu pause = Make("PauseMenu", 0, 0).AddComponent<PauseMenu>();
		pause.Pause = Gui("Pause", 0.9f, 0.95f, 60, 60);
		pause.BackBG = Gui("BackBG", 0.5f, 0.5f, 480, 800);
		pause.PauseBG = Gui("PauseBG", 0.5f, 0.5f, 300, 400);
		// Each pause button has two images at the same spot, and both are enabled here.
		pause.Play_1 = Gui("Play_1", 0.5f, 0.6f, 200, 60);
		pause.Play_2 = Gui("Play_2", 0.5f, 0.6f, 200, 60);
		pause.Retry_1 = Gui("Retry_1", 0.5f, 0.5f, 200, 60);
		pause.Retry_2 = Gui("Retry_2", 0.5f, 0.5f, 200, 60);
		pause.Home_1 = Gui("Home_1", 0.5f, 0.4f, 200, 60);
		pause.Home_2 = Gui("Home_2", 0.5f, 0.4f, 200, 60);

		Game_Over over = Make("GameOver", 0, 0).AddComponent<Game_Over>();
		over.BackGround = Gui("BackGround", 0.5f, 0.5f, 480, 800);
		over.SummreyScreen = Gui("SummreyScreen", 0.5f, 0.6f, 300, 300);
		over.HighScore_Batch = Gui("HighScore_Batch", 0.5f, 0.8f, 100, 100);
		over.PlayAgain1 = Gui("PlayAgain1", 0.35f, 0.3f, 120, 60);
		over.PlayAgain2 = Gui("PlayAgain2", 0.35f, 0.3f, 120, 60);
		over.Home1 = Gui("Home1", 0.65f, 0.3f, 120, 60);
		over.Home2 = Gui("Home2", 0.65f, 0.3f, 120, 60);
		// Of the game-over images, only BackGround starts enabled.
		foreach (GUITexture gui in new GUITexture[] { over.SummreyScreen, over.HighScore_Batch, over.PlayAgain1, over.PlayAgain2, over.Home1, over.Home2 })
			gui.enabled = false;
		over.Score = Text("FinalScore", 0, 1, camera);
	}

	static GameObject Car (string name, float x, float y) {
		GameObject car = Art(name, x, y, 1, 2).gameObject;
		// The collider matches the 1 by 2 sprite, so collisions use the drawn size.
		car.AddComponent<Collider2D>().size = new Vector2(1, 2);
		car.AddComponent<Rigidbody2D>();
		return car;
	}

	static GameObject MainCamera (float x, float y) {
		GameObject camera = Make("Main Camera", x, y);
		camera.AddComponent<Camera>();
		return camera;
	}

	static GameObject Make (string name, float x, float y, GameObject parent = null) {
		GameObject obj = new GameObject(name);
		if (parent != null)
			obj.transform.parent = parent.transform;
		// x and y are offsets from the parent when one is given, and world coordinates otherwise.
		obj.transform.localPosition = new Vector3(x, y, 0);
		return obj;
	}

	static GUITexture Gui (string name, float x, float y, float width, float height, GameObject parent = null) {
		GUITexture gui = Make(name, x, y, parent).AddComponent<GUITexture>();
		gui.transform.localScale = new Vector3(0, 0, 1);
		// Zero scale removes the scale terms from GetScreenRect, and the inset centres a width by
		// height box on the anchor. For Title at 0.5, 0.8, 300 by 100, this gives x = 240 - 150 =
		// 90 and y = 640 - 50 = 590.
		gui.pixelInset = new Rect(-width / 2, -height / 2, width, height);
		return gui;
	}

	static SpriteRenderer Art (string name, float x, float y, float width, float height, GameObject parent = null) {
		SpriteRenderer art = Make(name, x, y, parent).AddComponent<SpriteRenderer>();
		art.size = new Vector2(width, height);
		// Each sprite is named after its object, which is what Show prints.
		art.sprite = new Sprite { name = name };
		return art;
	}

	static TextMesh Text (string name, float x, float y, GameObject parent) {
		return Make(name, x, y, parent).AddComponent<TextMesh>();
	}

	static T[] Blank<T> (string name, int count) where T : Object, new() {
		T[] blanks = new T[count];
		for (int i = 0; i < count; i++)
			blanks[i] = new T { name = name + i };
		return blanks;
	}
}
