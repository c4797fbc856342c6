/*
 * Builds each scene's objects in code for the host's level loader. MainMenu lays out the two sound
 * buttons and the level gallery, and Loading sets up the animated sprite and the loader. GamePlay
 * makes the ground, the player, and four level paths with their starts, finish triggers and
 * hurdles. It also makes the on-screen buttons and the race scripts, which all sit on one
 * controller object. Every reference a script reads is assigned here by field before the scripts
 * wake, since the host holds back Awake until the builder returns.
 */
using UnityEngine;

/// <summary>
/// The three scenes, built in code as there are no scene files: each scene's objects, components
/// and wiring. The art is placeholder: each texture and sound is an empty one with a name.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Hurdles per level, with index 0 for level 1; GamePlay places HurdleCounts[k-1] hurdles on
	/// level k's path.
	/// </summary>
	public static readonly int[] HurdleCounts = { 15, 15, 20, 25 };

	static GameObject Make(string name, Transform parent, Vector3 position)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.position = position;
		return go;
	}

	/// <summary>A flat picture at a rectangle of screen pixels (origin bottom-left); z 1 lies on top of z 0.</summary>
	static GUITexture Picture(string name, string texture, float x, float y, float width, float height, float z)
	{
		// With the object at x 0 and y 0, the transform adds nothing to pixelInset, so the
		// rectangle is exactly the one given. Where two pictures overlap, z decides which takes
		// the mouse: the higher one or, on a tie, whichever comes later in the host's object list.
		GUITexture t = Make(name, null, new Vector3(0, 0, z)).AddComponent<GUITexture>();
		t.texture = new Texture2D(texture);
		t.pixelInset = new Rect(x, y, width, height);
		return t;
	}

	static Texture2D[] Textures(params string[] names)
	{
		Texture2D[] t = new Texture2D[names.Length];
		for (int i = 0; i < names.Length; i++) t[i] = new Texture2D(names[i]);
		return t;
	}

	public static void MainMenu()
	{
		// On the 1024 by 768 screen, y 668 with a height of 80 puts both sound buttons in the
		// top-left corner, reaching y 748.
		GUITexture music = Picture("MusicButton", "music_on", 20, 668, 80, 80, 0);
		MenuMusic menuMusic = music.gameObject.AddComponent<MenuMusic>();
		music.gameObject.AddComponent<AudioSource>();
		menuMusic.menuSound = music;
		menuMusic.Sound_tex_on = Textures("music_on");
		menuMusic.Sound_tex_off = Textures("music_off");
		menuMusic.click = new AudioClip("click");

		GUITexture sound = Picture("SoundButton", "sound_on", 120, 668, 80, 80, 0);
		MenuSound menuSound = sound.gameObject.AddComponent<MenuSound>();
		sound.gameObject.AddComponent<AudioSource>();
		menuSound.menuSound = sound;
		menuSound.Sound_tex_on = Textures("sound_on");
		menuSound.Sound_tex_off = Textures("sound_off");
		menuSound.click = new AudioClip("click");

		GUITexture picture = Picture("car_gallery", "level1", 262, 234, 500, 400, 0);
		GUITexture lockTexture = Picture("lock", "lock", 462, 384, 100, 100, 1);
		GUITexture price = Picture("price", "price", 412, 250, 200, 60, 1);
		GUIText coins = Make("coins", null, new Vector3(0.8f, 0.95f, 0)).AddComponent<GUIText>();
		GUITexture next = Picture("Next", "next", 800, 384, 100, 100, 1);
		GUITexture prev = Picture("Prev", "prev", 124, 384, 100, 100, 1);
		GUITexture buy = Picture("Buy", "buy", 312, 120, 180, 80, 1);
		GUITexture select = Picture("Select", "select", 532, 120, 180, 80, 1);
		// It shares Select's rectangle and starts inactive, leaving Select to show at that spot.
		GUITexture selectDisabled = Picture("SelectDisabled", "select_disabled", 532, 120, 180, 80, 1);
		selectDisabled.gameObject.SetActive(false);
		GUITexture back = Picture("Back", "back", 20, 20, 120, 80, 1);

		// The buttons and actions arrays are parallel: the button at index i gets the action at
		// index i.
		GUITexture[] buttons = { next, prev, buy, select, back };
		CAR_GALLARY[] actions = { CAR_GALLARY.CAR_NEXT, CAR_GALLARY.CAR_PREV, CAR_GALLARY.CAR_BUY, CAR_GALLARY.CAR_SELECT, CAR_GALLARY.CAR_Back };
		Texture2D[] levels = Textures("level1", "level2", "level3", "level4");
		// Each gallery button gets its own GallaryCar, but all of them share the same gallery
		// picture, lock, price, coin text, buy and select textures, and the four level pictures.
		for (int i = 0; i < buttons.Length; i++)
		{
			GallaryCar g = buttons[i].gameObject.AddComponent<GallaryCar>();
			g.cargallary = actions[i];
			// The second texture is named from the first plus "_pressed", so "next" becomes
			// "next_pressed". The cast holds because Picture always sets a Texture2D.
			g.car_tex2d = new Texture2D[] { (Texture2D)buttons[i].texture, new Texture2D(buttons[i].texture.name + "_pressed") };
			g.car_texture = buttons[i];
			g.car_gallery = picture;
			g.car_tex = levels;
			g.lock_texture = lockTexture;
			g.buy_texture = buy;
			g.next_texture = select;
			g.next_texture_dis = selectDisabled;
			g.coins = coins;
			g.car_coins = price;
			g.Sound = new AudioClip("click");
		}
	}

	public static void Loading()
	{
		GameObject sprite = Make("LoadingSprite", null, Vector3.zero);
		sprite.AddComponent<Renderer>();
		sprite.AddComponent<AnimateLoadingSprite>();
		Make("Loader", null, Vector3.zero).AddComponent<LoadingScript>();
	}

	static BoxCollider Box(GameObject go, Vector3 center, Vector3 size, bool trigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>Level k's path: control points 2 above the ground, about 1000 long, winding to the north.</summary>
	static Transform[] Path(int k)
	{
		Transform root = Make("Level" + k + "Path", null, Vector3.zero).transform;
		// Eleven points 100 apart in z give a path from z 0 to z 1000. Each level is shifted 1000
		// in x, so the four paths never overlap, and it swings sideways by 20 + 10k. For example,
		// for k = 2 point 1 lies at x 1000 + 40·sin(0.9) ≈ 1031.3, z 100.
		Transform[] points = new Transform[11];
		for (int i = 0; i < points.Length; i++)
			points[i] = Make("Point" + i, root, new Vector3((k - 1) * 1000 + (20 + 10 * k) * (float)System.Math.Sin(i * 0.9), 2, i * 100)).transform;
		return points;
	}

	/// <summary>
	/// Drops a point to y 0, which is the top of the ground box made in GamePlay.
	/// </summary>
	static Vector3 Ground(Vector3 p) { return new Vector3(p.x, 0, p.z); }

	/// <summary>A hurdle: the bar from the ground to 1.5 ends the race, the rail above it is a fault,
	/// the space above that counts a clean pass.</summary>
	static void Hurdle(string name, Vector3 position)
	{
		GameObject hurdle = Make(name, null, position);
		// The three trigger boxes are stacked with no gap, each 2 by 2 across. Above the hurdle's
		// base the bar spans y 0 to 1.5, the rail 1.5 to 1.8 and the pass zone 1.8 to 6.0. Which
		// one a body meets depends on its height as it crosses.
		Box(Make("Bar", hurdle.transform, position), new Vector3(0, 0.75f, 0), new Vector3(2, 1.5f, 2), true).gameObject.AddComponent<IsGameOverTrigger>();
		Box(Make("Rail", hurdle.transform, position), new Vector3(0, 1.65f, 0), new Vector3(2, 0.3f, 2), true).gameObject.AddComponent<IsFaultTrigger>();
		Box(Make("Pass", hurdle.transform, position), new Vector3(0, 3.9f, 0), new Vector3(2, 4.2f, 2), true).gameObject.AddComponent<IsHurdelPassTrigger>();
	}

	public static void GamePlay()
	{
		// Eight custom styles, which GetStyle finds by name; a name not in this list logs a
		// warning and gives an empty style.
		GUISkin skin = new GUISkin { name = "GameSkin", customStyles = new GUIStyle[8] };
		string[] styles = { "Instructions", "Play", "Resume", "Restart", "Home", "Replay", "Next", "GO_Instruction" };
		for (int i = 0; i < styles.Length; i++) skin.customStyles[i] = new GUIStyle { name = styles[i] };
		Texture2D loading = new Texture2D("loading");

		// A center of y -1 and a height of 2 make the ground span y -2 to 0, so its top is the y 0
		// that Ground uses. It is solid, so raycasts hit it. At 10000 across it covers every level
		// path, the farthest of which reaches about x 3060 and z 1000.
		Box(Make("Ground", null, new Vector3(0, -1, 0)), Vector3.zero, new Vector3(10000, 2, 10000), false);
		Make("Main Camera", null, new Vector3(0, 135.6801f, -5)).AddComponent<Camera>();

		GameObject player = Make("Player", null, Vector3.zero);
		GameObject horse = Make("Horse", player.transform, Vector3.zero);
		horse.AddComponent<Animation>();
		horse.AddComponent<Rigidbody>();
		// The Rigidbody makes this box a body that the hurdle and finish triggers detect; the box
		// spans y 0 to 1 above the horse.
		Box(horse, new Vector3(0, 0.5f, 0), new Vector3(1, 1, 1), false);
		Transform bone = horse.transform;
		// Chains the four bones, each a child of the one before and 0.3 higher, so Bip01 Spine1
		// ends 1.2 above the horse.
		foreach (string b in new[] { "Bip01", "Bip01 Pelvis", "Bip01 Spine", "Bip01 Spine1" })
			bone = Make(b, bone, bone.position + new Vector3(0, 0.3f, 0)).transform;
		GameObject archer = Make("Archer", player.transform, new Vector3(0, 2, 0));
		archer.AddComponent<Animation>();

		GameObject manager = Make("GameController", null, Vector3.zero);
		Horse_Run run = manager.AddComponent<Horse_Run>();
		Controller_MainMenu controller = manager.AddComponent<Controller_MainMenu>();
		run.Player = player;
		run.horse = horse.transform;
		run.archer = archer.transform;
		run.horseAnimations = new[] { "horseIdle", "horseIdleShake", "horseWalk", "horseRun", "horseJump" };
		run.archerAnimations = new[] { "idleHorse" };
		run.skin = skin;
		controller.character = player.transform;
		Make("Shadow", null, Vector3.zero).AddComponent<stickTo>().p = horse.transform;
		controller.skin = skin;
		controller.progressBarEmpty = new Texture2D("bar_empty");
		controller.progressBarFull = new Texture2D("bar_full");

		GameObject[] starts = new GameObject[4], finishes = new GameObject[4];
		for (int k = 1; k <= 4; k++)
		{
			Transform[] path = Path(k);
			// A level starts on the ground under its first path point, turned to face the second.
			starts[k - 1] = Make("Level" + k + "Position", null, Ground(path[0].position));
			starts[k - 1].transform.LookAt(Ground(path[1].position));
			// The finish sits at 0.95 of the way along the path. Its trigger box is 20 across and
			// spans y 0 to 10.
			finishes[k - 1] = Make("Level" + k + "CompleteTrigger", null, Ground(iTween.PointOnPath(path, 0.95f)));
			Box(finishes[k - 1], new Vector3(0, 5, 0), new Vector3(20, 10, 20), true);
			finishes[k - 1].AddComponent<IsLevelCompleteTrigger>();
			int count = HurdleCounts[k - 1];
			for (int j = 0; j < count; j++)
				Hurdle("Level" + k + "Hurdle" + (j + 1), Ground(iTween.PointOnPath(path, 0.06f + 0.82f * j / (count - 1))));
			if (k == 1) controller.controlPath = path;
			else if (k == 2) controller.controlPath2 = path;
			else if (k == 3) controller.controlPath3 = path;
			else controller.controlPath4 = path;
		}
		run.Level1Position = starts[0];
		run.Level2Position = starts[1];
		run.Level3Position = starts[2];
		run.Level4Position = starts[3];
		run.Level1CompleteTrigger = finishes[0];
		run.Level2CompleteTrigger = finishes[1];
		run.Level3CompleteTrigger = finishes[2];
		run.Level4CompleteTrigger = finishes[3];

		run.JumpTexture = Picture("JumpButton", "jump", 854, 40, 150, 150, 1);
		run.JumpTexture_Clicker = Picture("JumpButtonPressed", "jump_pressed", 854, 40, 150, 150, 1);
		controller.EasyTexture = Picture("EaseButton", "ease", 100, 40, 120, 120, 1);
		controller.EasyTexture_Clicker = Picture("EaseButtonPressed", "ease_pressed", 100, 40, 120, 120, 1);
		controller.PushTexture = Picture("PushButton", "push", 240, 40, 120, 120, 1);
		controller.PushTexture_Clicker = Picture("PushButtonPressed", "push_pressed", 240, 40, 120, 120, 1);
		// Each pressed picture shares its button's rectangle and starts hidden. HitTest ignores a
		// disabled texture, so only the visible one of the pair takes the mouse.
		foreach (GUITexture pressed in new[] { run.JumpTexture_Clicker, controller.EasyTexture_Clicker, controller.PushTexture_Clicker })
			pressed.enabled = false;

		PauseController_Script pause = manager.AddComponent<PauseController_Script>();
		pause.skin = skin;
		// A separate skin whose default button style is named Pause.
		pause.skin2 = new GUISkin { name = "PauseButtonSkin", button = new GUIStyle { name = "Pause" } };
		pause.LoadingTexture = loading;
		// The three HUD labels stack down the top-left edge, about 50 pixels apart, and start
		// hidden.
		pause.TimerLableTexture = Picture("TimerLable", "hud_label", 0, 650, 320, 50, 0);
		pause.HurdelLableTexture = Picture("HurdelLable", "hud_label", 0, 597, 320, 50, 0);
		pause.FaultLableTexture = Picture("FaultLable", "hud_label", 0, 548, 320, 50, 0);
		foreach (GUITexture label in new[] { pause.TimerLableTexture, pause.HurdelLableTexture, pause.FaultLableTexture })
			label.enabled = false;
		GameOver_Script gameOver = manager.AddComponent<GameOver_Script>();
		gameOver.skin = skin;
		gameOver.LoadingTexture = loading;
		Congrulation_Script congratulations = manager.AddComponent<Congrulation_Script>();
		congratulations.skin = skin;
		congratulations.LoadingTexture = loading;
	}
}
