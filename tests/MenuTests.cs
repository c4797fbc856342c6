/*
 * Checks the main menu's sound buttons, level gallery, level purchase and back navigation. Each
 * test sends typed clicks, touches and keys through the shared base class, then reads stored
 * PlayerPrefs, button textures, found objects and printed audio and level lines. Every test starts
 * from a fresh game, and some call Game.Start again to see what survives a restart, since a
 * restart does not clear PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	const string Music = "click 60 700", Next = "click 850 430", Prev = "click 170 430", Buy = "click 400 160";

	/// <summary>
	/// Throws rather than failing an assert if the object is missing or inactive, because
	/// GameObject.Find then gives null.
	/// </summary>
	static string Texture(string name) { return Find(name).GetComponent<GUITexture>().texture.name; }

	static StartUpSoundController_Script Sound { get { return Find("StartUpSoundController").GetComponent<StartUpSoundController_Script>(); } }

	[Fact]
	public void MenuMusicPlaysWhenTheMenuStarts()
	{
		Assert.Contains("audio: play menu_music", Printed());
		Assert.True(Sound.musicSource.isPlaying);
	}

	[Fact]
	public void MusicButtonSwitchesAllSoundAndTheChoiceOutlivesARestart()
	{
		Do(Music);
		Assert.Equal("music_off", Texture("MusicButton"));
		Assert.Equal(0, Sound.musicSource.volume);
		Assert.Equal(0, Sound.effectSource.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("IsMusicBtn"));

		// Restarts without clearing PlayerPrefs, so the off choice stored as IsMusicBtn 0 must be
		// read back into the button and the running sound.
		Game.Start();
		Host.RunFrames(1);
		Assert.Equal("music_off", Texture("MusicButton"));
		Assert.Equal(0, Sound.runningSource.volume);

		// A touch at the same point as the earlier click switches sound back on, so both kinds of
		// input have to reach the button.
		Do("touch 60 700");
		Assert.Equal("music_on", Texture("MusicButton"));
		Assert.Equal(1, Sound.runningSource.volume);
		Assert.Equal(1, PlayerPrefs.GetInt("IsMusicBtn"));
	}

	[Fact]
	public void SoundButtonShowsTheNewStateAndClicksWhenSwitchedOff()
	{
		// Discards the startup output so that the count below covers only this press.
		Printed();
		Do("click 160 700");
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.Equal("sound_off", Texture("SoundButton"));
		Assert.Equal(2, Count(Printed(), "oneshot click"));
		Do("click 160 700");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Equal("sound_on", Texture("SoundButton"));
	}

	[Fact]
	public void GalleryBrowsesLevelsWithinTheFirstAndTheLast()
	{
		Do(Next);
		Assert.Equal("level2", Texture("car_gallery"));
		Assert.NotNull(Find("lock"));
		Assert.NotNull(Find("price"));
		Assert.Null(Find("Select"));
		Assert.NotNull(Find("SelectDisabled"));
		// Three more presses still show level4, and five back presses show level1, so the gallery
		// stops at both ends instead of wrapping round.
		Do(Next, Next, Next);
		Assert.Equal("level4", Texture("car_gallery"));
		Do(Prev, Prev, Prev, Prev, Prev);
		Assert.Equal("level1", Texture("car_gallery"));
		Assert.Null(Find("lock"));
		Assert.NotNull(Find("Select"));
	}

	[Fact]
	public void BuyingALevelSpendsItsPriceOnlyWhenTheCoinsReach()
	{
		// Buying level 2 stores car_1, one less than the level number, the same key that Race in
		// the base class sets to unlock a level.
		Do(Next, Buy);
		Assert.Equal(10000, PlayerPrefs.GetInt("coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("car_1"));
		Assert.Null(Find("lock"));
		Assert.Null(Find("price"));
		Assert.NotNull(Find("Select"));

		// After a restart, buying level 4 must fail: car_3 stays 0, the lock still shows, and the
		// coins are expected at 20000.
		Game.Start();
		Do("frames 1", Next, Next, Next, Buy);
		Assert.Equal(20000, PlayerPrefs.GetInt("coins"));
		Assert.Equal(0, PlayerPrefs.GetInt("car_3"));
		Assert.NotNull(Find("lock"));
	}

	[Fact]
	public void BackButtonAndTheAndroidBackKeyReturnToTheMainMenu()
	{
		Printed();
		Do("click 80 60");
		Assert.Contains("level: MainMenu_3D_Scene", Printed());
		// On the default platform Escape loads nothing; only after the platform is switched to
		// Android does the same key load the main menu.
		Do("key Escape");
		Assert.DoesNotContain("level:", Printed());
		Do("platform Android", "key Escape");
		Assert.Contains("level: MainMenu_3D_Scene", Printed());
	}
}
