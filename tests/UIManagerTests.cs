/*
 * Checks UIManager by playing the example level through text commands and matching lines of
 * Level.Show. Play sets the sublevel, builds a fresh Level and runs commands; Do runs more
 * commands on the same level; Has checks that each given line appears whole. Engine time,
 * PlayerPrefs and the ad flag are static and outlive each Level, so a test sets first the values
 * it depends on. Console output is captured so printed messages can be asserted.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// What UIManager does, run through the example's scene. One class, as the engine's state is static.
public class UIManagerTests {

	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts with an empty writer.
	/// </summary>
	StringWriter output = new StringWriter();

	public UIManagerTests(){
		Console.SetOut(output);
	}

	/// <summary>
	/// The sublevel is set first because the Level constructor already runs the scene's first
	/// frames.
	/// </summary>
	static Level Play(int sublevel, params string[] commands){
		MainScreenUIManager.subLevelSelectedCounter = sublevel;
		return Do(new Level(), commands);
	}

	static Level Do(Level level, params string[] commands){
		foreach (string command in commands) {
			level.Run(command);
		}
		return level;
	}

	static void Has(Level level, params string[] lines){
		foreach (string line in lines) {
			// Wrapping both sides in newlines matches whole lines only, so "Ammo: " passes only
			// when the ammo text is empty.
			Assert.Contains("\n" + line + "\n", "\n" + level.Show());
		}
	}

	[Fact]
	public void StartShowsThePlayScreenOfTheChosenSublevel(){
		// Building the level should make an ad ready, so the flag is cleared first.
		AdmobAdListener.isReadyToShowInterstitial = false;
		Has(Play(1), "screen: 0", "active: GamePlayScreen, Acclrometer_Off", "Target: Target : 3", "Time: 00 : 29", "Killed: Killed : 0", "Score: Score : 0",
			"Acclaration_Status: False", "EasyControl_Status: True", "icon: Icon_Gun", "timeScale: 1", "cursor locked: True");
		Assert.True(AdmobAdListener.isReadyToShowInterstitial);
	}

	[Fact]
	public void SublevelsOutsideOneToTwentyKeepTheScenesValues(){
		Has(Play(20), "Target: Target : 30", "Time: 00 : 59");
		// 20 is the last sublevel with its own values, and 21 keeps the scene's values.
		Has(Play(21), "Target: Target : 10", "Time: 01 : 39");
	}

	[Fact]
	public void ClockCountsGameSecondsAndStandsStillWhilePaused(){
		// 20 seconds are 160 frames, and the clock drops from 29 to 09.
		Level level = Play(1, "wait 20");
		Has(level, "Time: 00 : 09");
		// Pausing sets timeScale to 0, so game time and the clock stand still.
		Has(Do(level, "key Escape", "wait 5"), "Time: 00 : 09");
	}

	[Fact]
	public void HudShowsArmourAndTheCurrentWeaponsAmmoOrReloading(){
		// The Gun has endless ammo, so its ammo text stays empty.
		Level level = Play(1, "hp 55", "ammo 0 0.25");
		Has(level, "Life: : ARMOR :  55", "Ammo: ");
		Has(Do(level, "button Fire2", "ammo 4 0"), "Ammo: 4");
		// On the Missile, a reload progress of 0.25 shows as 75%.
		Has(Do(level, "ammo 0 0.25"), "Ammo: : Reloading :  75%");
	}

	[Fact]
	public void Fire2AndChangeWeaponsSelectTheNextWeapon(){
		Level level = Play(1, "button Fire2");
		Assert.Equal(1, level.ui.weapon.CurrentWeapon);
		Has(level, "icon: Icon_Missile");
		Has(Do(level, "click Change_Weapons"), "icon: Icon_Gun");
	}

	[Fact]
	public void AccelerationFlipsAndShowsOnOrOff(){
		Level level = Play(1, "click Acceleration");
		Assert.True(level.ui.Obj_PlayerController.Acceleration);
		Has(level, "active: GamePlayScreen, Acclrometer_On");
		Has(Do(level, "click Acceleration"), "active: GamePlayScreen, Acclrometer_Off");
	}

	[Fact]
	public void ChangeViewSwitchesToTheNextCamera(){
		Has(Play(1, "click Change_View"), "camera: Camera_Cockpit");
	}

	[Fact]
	public void SimpleControlFlipsAndShowsItsStatus(){
		Level level = Play(1, "click Simple_Control");
		Assert.False(level.ui.Obj_PlayerController.SimpleControl);
		Has(level, "EasyControl_Status: False");
	}

	[Fact]
	public void EscapeAndButtonsPauseAndResume(){
		Level level = Play(1, "key Escape");
		Has(level, "screen: 1", "active: GamePauseScreen", "timeScale: 0", "cursor locked: False", "player active: False", "indicator active: False");
		Has(Do(level, "key Escape"), "screen: 0", "active: GamePlayScreen, Acclrometer_Off", "timeScale: 1", "cursor locked: True", "player active: True", "indicator active: True");
		Has(Do(level, "click GamePause"), "screen: 1");
		Has(Do(level, "click Resume"), "screen: 0", "timeScale: 1");
		// Escape leaves the game over and level completed screens in place.
		Has(Play(1, "gameover", "key Escape"), "screen: 2");
		Has(Play(1, "wait 29", "key Escape"), "screen: 3");
	}

	[Fact]
	public void MainScreenAndRestartButtonsOfEachScreenLoadTheirLevel(){
		// These commands reach the pause, game over and level completed screens, whose buttons
		// carry the matching suffixes.
		string[] screens = { "click GamePause", "gameover", "wait 29" };
		string[] suffixes = { "", "_GameOver", "_LevelCompleted" };
		for (int i = 0; i < 3; i++) {
			Play(1, screens[i], "click MainScreen" + suffixes[i]);
			Assert.Equal("Redeveloped_MainScreen", Application.levelToLoad);
			Assert.Equal(1f, Time.timeScale);
			Has(Play(1, screens[i], "click Restart" + suffixes[i]), "screen: 0", "active: GamePlayScreen, Acclrometer_Off", "Target: Target : 3", "timeScale: 1");
		}
		// Each Restart reloads this scene once, while MainScreen loads a scene under a different
		// name.
		Assert.Equal(3, output.ToString().Split("loaded: Redeveloped_Invasion").Length - 1);
	}

	[Fact]
	public void LinksOpenTheStoreAndGamesPages(){
		string store = "opened: https://play.google.com/store/apps/details?id=com.example.rcjetwars\n", games = "opened: http://games.example/\n";
		// GetItOnGplay exists on three screens and hits the one shown; the pause screen has no
		// MoreGames, so that click opens nothing.
		Play(1, "click GamePause", "click GetItOnGplay", "click MoreGames", "click Resume", "gameover", "click GetItOnGplay", "click MoreGames");
		Play(1, "wait 29", "click GetItOnGplay", "click MoreGames");
		Assert.Equal(store + store + games + store + games, output.ToString());
	}

	[Fact]
	public void RunningOutOfTimeCompletesTheLevelAndShowsAnAd(){
		// Completing sublevel 1 should store 2 over a stored 0.
		PlayerPrefs.SetInt("LevelCompletedCounter", 0);
		Level level = Play(1, "wait 29");
		Has(level, "screen: 3", "active: LevelCompletedScreen, Custom_LoadScreen, LoadNext_LevelCompleted", "Time: 00 : 00", "player active: False",
			"indicator active: False", "timeScale: 0", "cursor locked: False", "LevelCompletedCounter: 2");
		// 2.5 seconds are 20 frames, still too early for the ad; 0.5 more shows it, and one
		// further second hides the load screen.
		Do(level, "wait 2.5");
		Assert.DoesNotContain("interstitial shown", output.ToString());
		Has(Do(level, "wait 0.5"), "active: LevelCompletedScreen, Custom_LoadScreen, LoadNext_LevelCompleted");
		Assert.Contains("interstitial shown", output.ToString());
		Has(Do(level, "wait 1"), "active: LevelCompletedScreen, LoadNext_LevelCompleted");
	}

	[Fact]
	public void LastSublevelHidesNextStoresNothingAndWithoutAnAdShowsNoLoadScreen(){
		PlayerPrefs.SetInt("LevelCompletedCounter", 7);
		Level level = Play(20);
		// Cleared after building the level, which made an ad ready, so the completed screen has no
		// ad.
		AdmobAdListener.isReadyToShowInterstitial = false;
		Has(Do(level, "wait 59"), "screen: 3", "active: LevelCompletedScreen", "LevelCompletedCounter: 7");
	}

	[Fact]
	public void ReplayingAnEarlierSublevelKeepsTheStoredProgress(){
		PlayerPrefs.SetInt("LevelCompletedCounter", 10);
		// A stored 10 is above the 2 that sublevel 1 would store, so it stays.
		Has(Play(1, "wait 29"), "LevelCompletedCounter: 10");
	}

	[Fact]
	public void NextLevelLoadsTheFollowingSublevel(){
		Has(Play(1, "wait 29", "click LoadNext_LevelCompleted"), "screen: 0", "Target: Target : 5", "Time: 00 : 39", "timeScale: 1");
		// Next raises the static sublevel and reloads the scene with it.
		Assert.Equal(2, MainScreenUIManager.subLevelSelectedCounter);
	}

	[Fact]
	public void ResumeOnLevelCompletedLetsTheGameRunWithTheClockStopped(){
		Has(Play(1, "wait 29", "click Resume_LevelCompleted", "wait 2"), "screen: 0", "Time: 00 : 00", "player active: True", "timeScale: 1");
	}

	[Fact]
	public void GameOverStopsTheClockAndShowsAnAdAfterTwoSeconds(){
		Level level = Play(1, "gameover");
		Has(level, "screen: 2", "active: GameOverScreen, Custom_LoadScreen", "player active: False", "cursor locked: False");
		// 1.75 seconds are 14 frames, short of the two seconds before the ad.
		Do(level, "wait 1.75");
		Assert.DoesNotContain("interstitial shown", output.ToString());
		Has(Do(level, "wait 0.5"), "active: GameOverScreen, Custom_LoadScreen", "Time: 00 : 29");
		Assert.Contains("interstitial shown", output.ToString());
		Has(Do(level, "wait 1"), "active: GameOverScreen");
	}

	[Fact]
	public void ScoreAndKillsShowTheGameManagersValues(){
		Has(Play(1, "score 3 250"), "Killed: Killed : 3", "Score: Score : 250");
	}

	[Fact]
	public void AButtonCountsOnlyWhenReleasedOnItselfOnItsOwnScreen(){
		// Pressing GamePause and releasing on Acceleration does nothing, so the pause screen stays
		// hidden, and its Resume and Restart hit nothing.
		Level level = Play(1, "click GamePause Acceleration", "click Resume", "click Restart");
		Has(level, "screen: 0", "active: GamePlayScreen, Acclrometer_Off");
		Assert.Null(Application.levelToLoad);
	}

	[Fact]
	public void UnknownCommandsAndButtonsChangeNothing(){
		Level level = Play(1);
		string before = level.Show();
		Do(level, "fly", "click Nowhere", "hp x");
		Assert.Equal(before, level.Show());
		// The output is compared whole, so building the level must print nothing; "hp x" fails to
		// parse and counts as unknown.
		Assert.Equal("unknown command: fly\nunknown button: Nowhere\nunknown command: hp x\n", output.ToString());
	}
}
