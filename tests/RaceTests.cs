/*
 * Drives races from the gallery through the run: the start position, the loading screen, the
 * instructions, the horse's path, speed steps, jumps, hurdles and faults, crashes, pay at the
 * finish and the Android back key. It reads private fields of Controller_MainMenu by reflection.
 * It also reads the Host's screen description for labels, buttons, textures and animation clips,
 * and the printed audio lines. Frame counts pair with the 0.02 second step that RideTo assumes, so
 * 125 frames make 2.5 seconds.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
	const string PushButton = "hold 300 100", EaseButton = "hold 160 100";

	static Controller_MainMenu Controller { get { return Find("GameController").GetComponent<Controller_MainMenu>(); } }

	/// <summary>
	/// Reflection on a private field: throws if speed is renamed or stops being an instance field,
	/// and the cast needs it to stay a float.
	/// </summary>
	static float Speed { get { return (float)typeof(Controller_MainMenu).GetField("speed", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Controller); } }

	/// <summary>
	/// Keeps the last matching line. If no line matches it gives an empty string, so a Contains
	/// check on it fails rather than throws.
	/// </summary>
	static string Clips(string name)
	{
		string line = "";
		foreach (string l in Screen().Split('\n'))
			if (l.StartsWith("  " + name + " ")) line = l;
		return line;
	}

	[Fact]
	public void SelectingALevelStartsItsRaceAtItsStart()
	{
		// Stores level 3 as unlocked, then two Next presses bring it up in the gallery before it
		// is selected.
		PlayerPrefs.SetInt("car_2", 1);
		Do("click 850 430", "click 850 430", "click 620 160", "frames 1");
		Assert.Equal("GamePlayScene", Application.loadedLevelName);
		// One more frame lets the race place the player. Positions are compared as strings, so
		// they need only agree to the two decimals that Vector3 prints.
		Do("frames 1");
		Assert.Equal(Find("Level3Position").transform.position.ToString(), Find("Player").transform.position.ToString());
		Assert.NotNull(Find("Level3CompleteTrigger"));
		Assert.Null(Find("Level1CompleteTrigger"));
		Assert.Null(Find("Level4CompleteTrigger"));
	}

	[Fact]
	public void LoadingScreenAnimatesItsSpriteThenLoadsTheRace()
	{
		Race(1);
		Do(Pause, "frames 1", "click 480 198");
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Do("frames 1");
		// Expected cell of a 4 by 4 sheet stepping ten times a second. At Time.time 1.23 the cell
		// is 12, so offset x is (12 % 4) * 0.25 = 0 and y is 0.75 - 3 * 0.25 = 0.
		int cell = (int)(Time.time * 10) % 16;
		Vector2 offset = (Vector2)typeof(AnimateLoadingSprite).GetField("offset").GetValue(Find("LoadingSprite").GetComponent<AnimateLoadingSprite>());
		Assert.Equal((cell % 4) * 0.25f, offset.x, 4);
		Assert.Equal(0.75f - (cell / 4) * 0.25f, offset.y, 4);
		// The expected text uses Vector2's own format, so the screen line must print the offset
		// the same way.
		Assert.Contains("_MainTex offset " + offset + " scale (0.25, 0.25)", Screen());
		Do("frames 1");
		Assert.Equal("GamePlayScene", Application.loadedLevelName);
	}

	[Fact]
	public void PlayHidesTheInstructionsAndStartsTheRunAndTheClock()
	{
		Race(3);
		Do("frames 1");
		Assert.DoesNotContain("Instructions", Screen());
		Assert.Contains("label \"Hurdels: 0/20\"", Screen());
		Assert.Contains("label \"Faults:    0\"", Screen());
		Assert.Contains("clip horseRun", Clips("Horse"));
		Assert.True(Find("StartUpSoundController").GetComponent<StartUpSoundController_Script>().runningSource.isPlaying);
		// 125 frames of 0.02 seconds make 2.5 seconds, which the clock shows as whole seconds,
		// 0:02.
		Do("frames 125");
		Assert.Contains("label \"Time:      0:02\"", Screen());
	}

	[Fact]
	public void InstructionsShowAndNothingMovesBeforePlay()
	{
		// Play is never pressed here, so after 100 frames the horse must still stand at the
		// origin.
		Do("click 620 160", "frames 1", "frames 100");
		Assert.Contains("box Instructions", Screen());
		// The Play command in the base class, a click at 500 167, falls inside these bounds.
		Assert.Contains("button Play x 401..621 y 117..217", Screen());
		Assert.Equal(Vector3.zero.ToString(), Horse.position.ToString());
	}

	[Fact]
	public void TheHorseRidesThePathOnTheGroundTurningWithTheCameraBehind()
	{
		Race(1);
		float turn = Horse.eulerAngles.y;
		Do("frames 150");
		Vector3 at = Horse.position;
		Assert.Equal(0, at.y);
		Assert.True(at.z > 25);
		Assert.NotEqual(turn, Horse.eulerAngles.y);
		// pathPosition is the share of the path covered. The horse's x and z must match
		// iTween.PointOnPath at that share to three decimals.
		float share = (float)typeof(Controller_MainMenu).GetField("pathPosition", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Controller);
		Vector3 onPath = iTween.PointOnPath(Controller.controlPath, share);
		Assert.Equal(onPath.x, at.x, 3);
		Assert.Equal(onPath.z, at.z, 3);
		Vector3 camera = Camera.main.transform.position;
		// The camera must stay behind the horse, between 5 and 25 back in z and within 10 either
		// side in x.
		Assert.InRange(camera.x - at.x, -10, 10);
		Assert.InRange(camera.z - at.z, -25, -5);
	}

	[Fact]
	public void PushAndEaseStepTheSpeedAndTheBarWithinTheirLimits()
	{
		Race(1);
		Do(PushButton, "frames 5");
		Assert.Equal(0.0155f, Speed, 5);
		Assert.Equal(0.5f, Controller.progress);
		Assert.Contains("texture bar_full x 27..75 y 34..184", Screen());
		// Releasing before each press makes every press a new hold. Ten pushes and twelve eases
		// are enough to reach the caps asserted after each loop.
		for (int i = 0; i < 10; i++) Do("release", PushButton, "frames 1");
		Assert.Equal(0.0245f, Speed, 5);
		Assert.Equal(1f, Controller.progress);
		for (int i = 0; i < 12; i++) Do("release", EaseButton, "frames 1");
		Assert.Equal(0.2f, Controller.progress);
		Assert.Equal(0.011f, Speed, 5);
		Do("release", PushButton, "frames 1");
		// One push from the lowest step raises speed by 0.0015, from 0.011 to 0.0125.
		Assert.Equal(0.0125f, Speed, 5);
	}

	[Fact]
	public void HoldingJumpLiftsTheHorseOnceThreeAboveTheGroundAndBringsItDown()
	{
		Race(1);
		Printed();
		Do(Jump, "frames 5");
		Assert.Contains("clip horseJump", Clips("Horse"));
		float top = 0;
		// Samples the height every frame to catch the peak, which must be close to 3, and the
		// horse must end back at exactly 0.
		for (int i = 0; i < 150; i++)
		{
			Host.RunFrames(1);
			top = System.Math.Max(top, Horse.position.y);
		}
		Assert.InRange(top, 2.9f, 3.1f);
		Assert.Equal(0, Horse.position.y);
		Assert.Contains("clip horseRun", Clips("Horse"));
		string printed = Printed();
		// A single hold must give exactly one jump sound and one fall sound.
		Assert.Equal(1, Count(printed, "oneshot jump"));
		Assert.Equal(1, Count(printed, "oneshot fall"));
	}

	[Fact]
	public void AClearJumpCountsTheHurdleAndATouchOfTheRailOneFault()
	{
		Race(1);
		// A 0.6 second lead clears the first of level 1's 15 hurdles without a fault.
		JumpAt(Find("Level1Hurdle1"), 0.6f);
		Assert.Contains("label \"Hurdels: 1/15\"", Screen());
		Assert.Contains("label \"Faults:    0\"", Screen());
		Printed();
		// A 0.41 second lead touches the rail, which costs one fault and one fault sound but does
		// not end the race.
		JumpAt(Find("Level1Hurdle2"), 0.41f);
		Assert.Contains("label \"Faults:    1\"", Screen());
		Assert.Equal(1, Count(Printed(), "oneshot fault"));
		Assert.False(Horse_Run.IsGameOver);
	}

	[Fact]
	public void RunningIntoTheBarStopsTheHorseAndEndsTheRace()
	{
		Race(1);
		// With no lead, no jump is made and the horse is stopped about 1.5 from the first hurdle,
		// so one more frame brings the collision.
		RideTo(Find("Level1Hurdle1"), 0);
		Do("frames 1");
		Assert.True(Horse_Run.IsGameOver);
		Vector3 at = Horse.position;
		// Fifty more frames must not move the horse at all, to the two printed decimals.
		Do("frames 50");
		Assert.Equal(at.ToString(), Horse.position.ToString());
		Assert.Contains("clip horseIdle", Clips("Horse"));
		Assert.DoesNotContain("horseRun", Clips("Horse"));
		Assert.Contains("button Replay", Screen());
		Assert.Contains("oneshot collision", Printed());
	}

	[Fact]
	public void AFinishWithoutFaultsPaysByTimeSavesTheTotalAndUnlocksTheNextLevel()
	{
		// Stores 300 beforehand, so a faultless pay of 1000 leaves a saved total of 1300.
		PlayerPrefs.SetInt("totleCash", 300);
		Race(1);
		Finish(1);
		Assert.True(Horse_Run.IsCongrulations);
		Assert.Equal(1, Horse_Run.minutes);
		Assert.Equal(1000, Horse_Run.currentCash);
		Assert.Equal(1300, PlayerPrefs.GetInt("totleCash"));
		Assert.Equal(1, PlayerPrefs.GetInt("car_1"));
		Assert.Contains("label \"1000\"", Screen());
	}

	[Fact]
	public void AFinishWithAFaultPaysButEndsInGameOverAndUnlocksNothing()
	{
		Race(1);
		// A 0.41 second lead on the first hurdle makes one fault. Its pay of 800 goes into an
		// empty store, because the base class deleted all PlayerPrefs.
		Finish(1, 0.41f);
		Assert.True(Horse_Run.IsGameOver);
		Assert.Equal(1, Horse_Run.isFaultValue);
		Assert.Equal(800, PlayerPrefs.GetInt("totleCash"));
		Assert.Equal(0, PlayerPrefs.GetInt("car_1"));
		Assert.Contains("box GO_Instruction", Screen());
	}

	[Fact]
	public void CashBandsGoByFaultsAndTheShownTime()
	{
		Race(1);
		Horse_Run run = Find("GameController").GetComponent<Horse_Run>();
		// Each row holds faults, minutes, seconds and the expected pay, and the rows probe the
		// edges of the bands. With no fault, 4:50 pays 900 but 4:51 pays 850, and 5:30 pays 800
		// but 5:31 pays 700.
		int[][] cases =
		{
			new[] { 0, 4, 20, 1000 }, new[] { 0, 4, 30, 950 }, new[] { 0, 4, 50, 900 }, new[] { 0, 4, 51, 850 },
			new[] { 0, 5, 30, 800 }, new[] { 0, 5, 31, 700 }, new[] { 0, 6, 0, 500 }, new[] { 0, 1, 45, 1000 },
			new[] { 1, 4, 20, 800 }, new[] { 1, 6, 0, 400 }, new[] { 2, 4, 40, 600 }, new[] { 2, 6, 0, 300 },
			new[] { 3, 3, 20, 600 }, new[] { 3, 4, 20, 550 }, new[] { 3, 6, 0, 200 },
			new[] { 4, 4, 40, 450 }, new[] { 7, 4, 50, 400 }, new[] { 9, 6, 0, 100 },
		};
		// The completion flag is set by hand so that GetCash pays. Clearing it afterwards shows
		// that GetCash then pays 0 and stores oldcash as the total.
		IsLevelCompleteTrigger.isLevelCompleteCollide = true;
		foreach (int[] c in cases)
		{
			// Sets the statics directly, so the table tests GetCash alone, apart from any race.
			Horse_Run.isFaultValue = c[0];
			Horse_Run.minutes = c[1];
			Horse_Run.seconds = c[2];
			run.GetCash();
			Assert.True(c[3] == Horse_Run.currentCash, string.Join(",", c) + " paid " + Horse_Run.currentCash);
		}
		IsLevelCompleteTrigger.isLevelCompleteCollide = false;
		run.GetCash();
		Assert.Equal(0, Horse_Run.currentCash);
		Assert.Equal(run.oldcash, PlayerPrefs.GetInt("totleCash"));
	}

	[Fact]
	public void StickToFollowsItsTargetOrHoldsItsPlaceWhileDisabled()
	{
		Race(1);
		Do("frames 50");
		Transform shadow = Find("Shadow").transform;
		Assert.Equal(Horse.position.ToString(), shadow.position.ToString());
		// Once disabled, the shadow is expected to sit at a local position of zero instead of
		// following the horse.
		shadow.gameObject.GetComponent<stickTo>().disabled = true;
		Do("frames 20");
		Assert.Equal(Vector3.zero.ToString(), shadow.localPosition.ToString());
	}

	[Fact]
	public void TheAndroidBackKeyLeavesTheRaceForTheMainMenu()
	{
		Race(1);
		Printed();
		// Inside a race, too, Escape leaves for the main menu only after the platform is set to
		// Android.
		Do("platform Android", "key Escape");
		Assert.Contains("level: MainMenu_3D_Scene", Printed());
	}
}
