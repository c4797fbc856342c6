/*
 * Drives the race scenes through their pause, game-over and congratulations menus, and checks what
 * each button does to scenes, time scale, on-screen elements and printed audio and ad lines. Two
 * helpers check the shared results: reloading a level through the loading scene, and returning to
 * the main menu.
 */
using UnityEngine;
using Xunit;

public class ScreenTests : GameTest
{
	/// <summary>
	/// Reads the GUITexture's enabled flag, so it tests visibility rather than existence.
	/// </summary>
	static bool Shown(string name) { return Find(name).GetComponent<GUITexture>().enabled; }

	/// <summary>
	/// The level must pass through LoadingScene, which turns into GamePlayScene two frames later;
	/// one more frame brings up the instructions box and that level's complete trigger.
	/// </summary>
	void LoadsTheRaceOfLevel(int level)
	{
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Do("frames 2");
		Assert.Equal("GamePlayScene", Application.loadedLevelName);
		Do("frames 1");
		Assert.Contains("box Instructions", Screen());
		Assert.NotNull(Find("Level" + level + "CompleteTrigger"));
		Assert.Equal(1, Time.timeScale);
	}

	/// <summary>
	/// Time scale must be back at 1, or the menu would stay frozen.
	/// </summary>
	void GoesHomeWithAnAd()
	{
		string printed = Printed();
		Assert.Contains("level: MainMenu_3D_Scene", printed);
		Assert.Contains("ad: none (no ad service here)", printed);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PauseFreezesTheRaceAndItsMenuResumesRestartsOrGoesHome()
	{
		Do("click 620 160", "frames 1", "frames 1");
		Assert.DoesNotContain("button Pause", Screen());
		Do(Play, "frames 20");
		Printed();
		Do(Pause, "frames 1");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("button Resume", Screen());
		Assert.Contains("button Restart", Screen());
		Assert.Contains("button Home", Screen());
		Assert.DoesNotContain("gui label", Screen());
		foreach (string hidden in new[] { "TimerLable", "HurdelLable", "FaultLable", "JumpButton", "PushButton", "EaseButton" })
			Assert.False(Shown(hidden), hidden);
		string printed = Printed();
		Assert.Contains("audio: pause running", printed);
		Assert.Contains("audio: pause gameplay_music", printed);
		// Exactly one button sound is expected from the pause click.
		Assert.Equal(1, Count(printed, "oneshot button"));
		Vector3 at = Horse.position;
		float clock = Find("GameController").GetComponent<Horse_Run>().timer;
		// At time scale 0, fifty frames must leave the horse's position and the race timer
		// unchanged.
		Do("frames 50");
		Assert.Equal(at.ToString(), Horse.position.ToString());
		Assert.Equal(clock, Find("GameController").GetComponent<Horse_Run>().timer);

		Do("click 480 398", "frames 1");
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("label \"Faults:    0\"", Screen());
		Assert.True(Shown("TimerLable") && Shown("JumpButton") && Shown("PushButton"));
		Do("frames 5");
		Assert.NotEqual(at.ToString(), Horse.position.ToString());

		// Restart reloads level 1 and must clear the static paused flag.
		Do(Pause, "frames 1", "click 480 198");
		LoadsTheRaceOfLevel(1);
		Assert.False(PauseController_Script.paused);

		Do(Play, Pause, "frames 1");
		Printed();
		Do("click 480 298");
		GoesHomeWithAnAd();
	}

	[Fact]
	public void GameOverShowsTheResultAndReplaysOrGoesHome()
	{
		Do("click 60 700");
		Race(1);
		RideTo(Find("Level1Hurdle1"), 0);
		Do("frames 1");
		Assert.Equal(0, Time.timeScale);
		// The label shows the seconds padded to two digits: 7 seconds gives "0:07".
		Assert.Contains("label \"0:" + Horse_Run.seconds.ToString("00") + "\"", Screen());
		Assert.Contains("label \"0\"", Screen());
		Assert.DoesNotContain("GO_Instruction", Screen());
		Printed();
		Do("click 365 168");
		// Replay from game over plays no button sound, unlike replay from congratulations.
		Assert.DoesNotContain("oneshot button", Printed());
		Assert.False(Horse_Run.IsGameOver);
		LoadsTheRaceOfLevel(1);

		Do(Play);
		RideTo(Find("Level1Hurdle1"), 0);
		Do("frames 1");
		Assert.True(Horse_Run.IsGameOver);
		Printed();
		Do("click 575 168");
		GoesHomeWithAnAd();
	}

	[Fact]
	public void CongratulationsReplaysGoesToTheNextLevelOrHome()
	{
		Race(1);
		Finish(1);
		Assert.Contains("label \"" + Horse_Run.currentCash + "\"", Screen());
		Printed();
		Do("click 315 173");
		Assert.Contains("oneshot button", Printed());
		LoadsTheRaceOfLevel(1);

		Do(Play);
		Finish(1);
		Do("click 645 173");
		LoadsTheRaceOfLevel(2);

		Do(Play);
		Finish(2);
		Assert.True(Horse_Run.IsCongrulations);
		Printed();
		Do("click 480 173");
		GoesHomeWithAnAd();

		// Next on level 4 reloads level 4 instead of moving on.
		Do("frames 1");
		Race(4);
		Finish(4);
		Do("click 645 173");
		LoadsTheRaceOfLevel(4);
	}
}
