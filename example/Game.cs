/*
 * Drives the game from standard input. Start empties the engine and builds the sound controller
 * and the ad receiver, which both outlast scene loads. It then registers the three scene builders
 * and loads the main menu at once. Main feeds each line to Run, which sets input state on Host and
 * runs frames, so that a press and its release reach the scripts in different frames.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: does the Unity player's part. It makes the objects that live across scenes, registers
/// the scene builders, loads the main menu, and runs typed commands on the engine stand-in.
/// </summary>
public static class Game
{
	public const string Usage = "commands: frames N | click X Y | hold X Y | release | touch X Y | key NAME | platform NAME | show | prefs";

	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null) Run(line);
	}

	public static void Start()
	{
		Host.Reset();
		GameObject sound = new GameObject("StartUpSoundController");
		// The controller keeps itself across level loads through its own Awake, so unlike the ad
		// object below it needs no DontDestroyOnLoad call here.
		StartUpSoundController_Script controller = sound.AddComponent<StartUpSoundController_Script>();
		controller.musicSource = sound.AddComponent<AudioSource>();
		controller.runningSource = sound.AddComponent<AudioSource>();
		controller.effectSource = sound.AddComponent<AudioSource>();
		controller.menuBGMusic = new AudioClip("menu_music");
		controller.gamePlayBGMusic = new AudioClip("gameplay_music");
		controller.runningMusic = new AudioClip("running");
		controller.buttonSound = new AudioClip("button");
		controller.faultSound = new AudioClip("fault");
		controller.collisionSound = new AudioClip("collision");
		controller.jumpSound = new AudioClip("jump");
		controller.fallSound = new AudioClip("fall");

		GameObject ads = new GameObject("unityads");
		ads.AddComponent<AdService>();
		UnityEngine.Object.DontDestroyOnLoad(ads);

		Host.RegisterLevel("MainMenu_3D_Scene", Scenes.MainMenu);
		Host.RegisterLevel("LoadingScene", Scenes.Loading);
		Host.RegisterLevel("GamePlayScene", Scenes.GamePlay);
		Host.LoadFirstLevel("MainMenu_3D_Scene");
	}

	/// <summary>Runs one typed command.</summary>
	public static void Run(string line)
	{
		string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		try
		{
			// The case key joins the word and the number of arguments, so "click 100 200" becomes
			// "click/2". A known word with the wrong count falls to default and prints the usage.
			switch (w[0] + "/" + (w.Length - 1))
			{
			case "frames/1": Host.RunFrames(int.Parse(w[1])); break;
			// Press and release go in separate frames because a click is seen only in a frame
			// where the button was down before and is up now.
			case "click/2":
				Host.SetMouse(Number(w[1]), Number(w[2]), true);
				Host.RunFrames(1);
				Host.SetMouse(Number(w[1]), Number(w[2]), false);
				Host.RunFrames(1);
				break;
			case "hold/2": Host.SetMouse(Number(w[1]), Number(w[2]), true); break;
			case "release/0":
				// Releases at the last mouse position, so a hold and then a release end over the
				// same point.
				Host.SetMouse(Input.mousePosition.x, Input.mousePosition.y, false);
				Host.RunFrames(1);
				break;
			case "touch/2":
				Vector2 at = new Vector2(Number(w[1]), Number(w[2]));
				Host.SetTouches(new Touch { position = at, phase = TouchPhase.Began });
				Host.RunFrames(1);
				Host.SetTouches(new Touch { position = at, phase = TouchPhase.Ended });
				Host.RunFrames(1);
				// Clears the touches without running another frame, so the next command starts
				// with no touch.
				Host.SetTouches();
				break;
			case "key/1":
				// Key names match KeyCode without regard to case. The key is up again in the
				// second frame, which is the frame in which GetKeyUp reports it.
				KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), w[1], true);
				Host.SetKey(key, true);
				Host.RunFrames(1);
				Host.SetKey(key, false);
				Host.RunFrames(1);
				break;
			case "platform/1": Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), w[1], true); break;
			case "show/0": Console.Write(Host.Describe()); break;
			case "prefs/0": Console.Write(Host.Prefs()); break;
			default: Console.WriteLine(Usage); break;
			}
		}
		catch (FormatException) { Console.WriteLine(Usage); }
		catch (ArgumentException) { Console.WriteLine(Usage); }
	}

	/// <summary>
	/// The invariant culture makes "1.5" parse the same under any system locale.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
}
