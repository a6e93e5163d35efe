/*
 * Drives a Player through text commands and checks what it printed, the objects still active,
 * PlayerPrefs and the scripts' statics. A new Player clears all objects and builds the startup
 * scene, which has not yet run a frame, so most tests begin with frames 1 to reach the main menu.
 * Click points are screen points at the default 1024 by 768, since no test changes the screen
 * size.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Each test plays the example's scenes as a user would. The scripts' statics carry over between
// tests as between scenes, so each test starts from a first run, and the tests of this one class
// run one at a time.
public class GameTests
{
	private readonly Player player;

	/// <summary>
	/// Resets what an earlier test can leave behind: saved prefs, a stopped time scale, a requested
	/// quit and two static flags.
	/// </summary>
	public GameTests()
	{
		PlayerPrefs.values.Clear();
		Time.timeScale = 1f;
		Application.quitRequested = false;
		GarageCar_Script.freezeCar = false;
		PlayerCar_Script.disableControls = false;
		player = new Player();
	}

	/// <summary>
	/// Runs the commands in order and joins what each one printed, so an assertion sees the whole
	/// sequence.
	/// </summary>
	private string Do(params string[] commands)
	{
		return string.Concat(commands.Select(player.Do));
	}

	/// <summary>
	/// Lists only the cars whose objects are active, in array order and joined by commas, because
	/// FindObjectsOfType skips inactive objects.
	/// </summary>
	private static string ShownCars()
	{
		return string.Join(",", Object.FindObjectsOfType(typeof(GarageCar_Script)).Select(car => ((Component)car).gameObject.name));
	}

	[Fact]
	public void Startup_StartsTheMenuMusicAndLeadsOnToTheMainMenu()
	{
		// On the first frame, the startup controller's Awake plays the music and asks for the main
		// menu, which the host opens at the end of that frame.
		string output = Do("frames 1");
		Assert.Contains("sound played: menuMusic", output);
		Assert.Contains("scene loaded: mainMenuScene", output);
		// Only the controller kept by DontDestroyOnLoad remains.
		Assert.Single(Object.FindObjectsOfType(typeof(StartUpSoundController_Script)));
	}

	[Theory]
	[InlineData(170, "scene loaded: carGarageScene")]
	[InlineData(250, "scene loaded: settingsSoundMenu")]
	[InlineData(320, "address opened: https://play.google.com/store/apps/developer?id=Example+Studio")]
	public void MainMenu_ButtonsAnswerFromTheSecondFrame(int y, string result)
	{
		Do("frames 1");
		// The first click falls on the main menu's first frame and plays no button sound; the same
		// click then answers.
		Assert.DoesNotContain("buttonClick", Do("click 700 " + y));
		string output = Do("click 700 " + y);
		Assert.Contains("sound played: buttonClick", output);
		Assert.Contains(result, output);
	}

	[Fact]
	public void MainMenu_EscapeShowsTheQuitPrompt_NoClosesIt_YesQuits()
	{
		// Held over two frames, Escape still opens the prompt once.
		Do("frames 2", "key Escape 2");
		// The quit prompt's background fills the whole 1024 by 768 screen.
		Assert.Contains("picture (0, 0, 1024, 768) quitBG", Do("show"));
		// 650,550 closes the prompt, and the extra frame redraws the menu without it.
		Do("click 650 550", "frames 1");
		Assert.DoesNotContain("quitBG", Do("show"));
		// 150,550 chooses to quit, which sets quitRequested, the flag that ends Main's read loop.
		Do("key Escape", "click 150 550");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void PauseMainMenu_GoesThroughStartup_AndTheMenuRestartsItsMusicOnce()
	{
		// 960,200 is the race's pause button, and 729,320 in the pause menu leads back through the
		// startup scene.
		Do("frames 1", "load gamePlayScene 1", "frames 1", "click 960 200");
		string output = Do("click 729 320", "frames 3");
		Assert.Contains("scene loaded: startupScene", output);
		// The music plays once across these frames: the second startup controller destroys itself
		// without playing, and the main menu restarts the music.
		Assert.Single(Regex.Matches(output, "menuMusic"));
		Assert.Single(Object.FindObjectsOfType(typeof(StartUpSoundController_Script)));
	}

	[Fact]
	public void Garage_ShowsTheSavedCar_NextSwitchesOnceTheOldCarHasLeft()
	{
		// The pref is set after the startup frame and before the garage opens, so the garage shows
		// car 3 on its first frame.
		Do("frames 1", "pref SelectedPlayerCar 3", "load carGarageScene", "frames 1");
		Assert.Equal("car3", ShownCars());
		// Next at 957,374 shows car4 beside car3; car3 goes only once target2 is hit, and the pref
		// then holds 4.
		Do("hit target1", "click 957 374");
		Assert.Equal("car3,car4", ShownCars());
		Do("hit target2");
		Assert.Equal("car4", ShownCars());
		Assert.Equal(4, PlayerPrefs.GetInt("SelectedPlayerCar"));
	}

	[Fact]
	public void Garage_SwitchesOnlyAfterTarget1_AndPreviousHidesTheCarItLeaves()
	{
		// Before target1 is hit, neither Next nor Previous changes the car.
		Do("frames 1", "pref SelectedPlayerCar 2", "load carGarageScene", "frames 1", "click 957 374", "click 67 374");
		Assert.Equal("car2", ShownCars());
		Do("hit target1", "click 67 374", "hit target2");
		Assert.Equal("car1", ShownCars());
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedPlayerCar"));
		// Previous is not drawn while car1 is shown.
		Assert.DoesNotContain("previousButtonStyle", Do("show"));
	}

	[Fact]
	public void Garage_ComingBackWithCar6Saved_ShowsItWithoutNext()
	{
		// This goes to car6 from a saved 5, leaves through 226,150 to the main menu and comes back
		// through 700,170.
		Do("frames 1", "pref SelectedPlayerCar 5", "load carGarageScene", "frames 1", "hit target1", "click 957 374", "hit target2");
		string output = Do("click 226 150", "frames 1", "click 700 170", "frames 1", "show");
		Assert.DoesNotContain("error", output);
		Assert.DoesNotContain("nextButtonStyle", output);
		Assert.Equal("car6", ShownCars());
	}

	[Fact]
	public void GarageCar_ShiftsUpFromBothFrontWheels_DrivesThem_AndFreezes()
	{
		// The wheels command sets rpm on both front wheels of every active car; with no car saved,
		// car1 is the one shown.
		Do("frames 1", "load carGarageScene", "frames 1", "wheels 900 500");
		Assert.Contains("car1 gear 1 torque 553.5055 553.5055 free", Do("frames 2", "car"));
		// Hitting target1 freezes the car, setting all constraints and cutting torque to 0.
		Assert.Contains("car1 gear 1 torque 0 0 frozen", Do("hit target1", "frames 1", "car"));
	}

	[Fact]
	public void GarageCar_ShiftsDownAtMinEngineRpm()
	{
		// The first frame at 800 rpm leaves car1 in gear 1, and the next frame at 300 rpm drops it
		// to gear 0.
		Do("frames 1", "load carGarageScene", "frames 1", "wheels 800 800", "frames 1", "wheels 300 300");
		Assert.Contains("car1 gear 0", Do("frames 1", "car"));
	}

	[Theory]
	[InlineData(798, "scene loaded: levelScene", 4)]
	[InlineData(226, "scene loaded: mainMenuScene", 3)]
	public void Garage_ExitsReleaseTheCar_RaceSavesIt(int x, string result, int savedCar)
	{
		// Both exits are taken after Next but before target2 is hit; only the race exit at 798
		// saves car 4, while 226 leaves car 3, and both clear freezeCar.
		Do("frames 1", "pref SelectedPlayerCar 3", "load carGarageScene", "frames 1", "hit target1", "click 957 374");
		string output = Do("hit target1", "click " + x + " 150");
		Assert.Contains("sound played: buttonClick", output);
		Assert.Contains(result, output);
		Assert.False(GarageCar_Script.freezeCar);
		Assert.Equal(savedCar, PlayerPrefs.GetInt("SelectedPlayerCar"));
	}

	[Fact]
	public void LevelSelect_FirstRunLocksLevels2To4_Level1Loads_BackOpensTheGarage()
	{
		Do("frames 1", "load levelScene", "frames 1");
		// On a first run the level screen writes 0 for the locks of levels 2 to 4, and the sorted
		// values list them in order.
		Assert.Equal("Level2Unlocked Level3Unlocked Level4Unlocked", string.Join(" ", PlayerPrefs.values.Where(pref => pref.Value == 0).Select(pref => pref.Key)));
		Assert.Equal(3, Regex.Matches(Do("show"), "lockLevelTexture").Count);
		// Level 1 at 320,243 is open, so it saves 1 under LevelNumer and opens the loading scene.
		Assert.Contains("scene loaded: loadingScene", Do("click 320 243"));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelNumer"));
		Assert.Contains("scene loaded: carGarageScene", Do("load levelScene", "frames 1", "click 300 100"));
	}

	[Fact]
	public void LevelSelect_LockedLevelHintBlocksTheButtonsUntilItsCross_UnlockedLevelLoads()
	{
		// 700,500 is the level 4 button; while locked, it opens a hint naming the level to win
		// first.
		Do("frames 1", "load levelScene", "frames 1", "click 700 500", "frames 1");
		Assert.Contains("Cross Finish Line 1st in Level 3", Do("show"));
		// While the hint is shown, the level 1 button does nothing.
		Assert.DoesNotContain("scene loaded", Do("click 320 243"));
		// 829,299 is the hint's cross, and setting Level4Unlocked to 1 opens level 4.
		Do("click 829 299", "pref Level4Unlocked 1");
		Assert.Contains("scene loaded: loadingScene", Do("click 700 500"));
		Assert.Equal(4, PlayerPrefs.GetInt("LevelNumer"));
	}

	[Fact]
	public void Loading_ShowsAnAdvertThenLoadsTheSavedLevel()
	{
		// The loading scene shows one advert, then opens the race scene saved under LevelNumer.
		string output = Do("frames 1", "pref LevelNumer 3", "load loadingScene", "frames 1");
		Assert.Contains("advert shown: Heyzap interstitial", output);
		Assert.Contains("scene loaded: gamePlayScene 3", output);
	}

	[Fact]
	public void MoreGames_BackOpensTheMainMenu()
	{
		Do("frames 1", "load moreGamesScene", "frames 1");
		Assert.Contains("scene loaded: mainMenuScene", Do("click 150 698"));
	}

	[Fact]
	public void Pause_MutesLocksAndStopsTime_ResumeGivesThemBack_RestartReloads()
	{
		// EVolume is not reset between tests, so this test sets it first.
		SoundController_Script.EVolume = 1f;
		Do("frames 1", "pref LevelNumer 2", "load gamePlayScene 2", "frames 1", "click 960 200", "frames 1");
		Assert.Equal(0f, SoundController_Script.EVolume);
		Assert.True(PlayerCar_Script.disableControls);
		Assert.Equal(0f, Time.timeScale);
		Do("click 729 150");
		// Resume at 729,150 sets EVolume to 0.8, not the 1 set above.
		Assert.Equal(0.8f, SoundController_Script.EVolume);
		Assert.False(PlayerCar_Script.disableControls);
		Assert.Equal(1f, Time.timeScale);
		// Restart at 729,240 reloads the same race scene.
		Assert.Contains("scene loaded: gamePlayScene 2", Do("key Escape", "click 729 240", "frames 1"));
	}

	[Fact]
	public void Pause_ShowsOneAdvertAPauseUntilResume()
	{
		Do("frames 1", "load gamePlayScene 1", "frames 1");
		// Escape pauses and shows one advert, and three more paused frames show none; after
		// Resume, a new pause shows one again.
		Assert.Single(Regex.Matches(Do("key Escape", "frames 3"), "Heyzap"));
		Assert.Single(Regex.Matches(Do("click 729 150", "key Escape"), "Heyzap"));
	}

	[Fact]
	public void AdmobInterstitial_AsksOnAwakeAndShowsOnceWhenLoaded()
	{
		// The advert is asked for once, and because the plugin loads it at once, it is shown
		// exactly once over these frames.
		string output = Do("frames 4");
		Assert.Contains("advert requested: AdMob interstitial ca-app-pub-", output);
		Assert.Single(Regex.Matches(output, "advert shown: AdMob"));
	}
}
