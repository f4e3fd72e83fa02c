/*
 * Drives the boot, menu, options, chapter-select and level-load screens through the Game and
 * Engine helpers. Each test steps frames and clicks controls. It then checks the drawn lines in
 * Engine.screen, the entries in Engine.log, the loaded scene name, and the saved DATA values.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void BootShowsLoadingStartsTheAdSdkThenLoadsTheMenu () {
		// Resets the engine and registers the scenes itself, so the first frame of "gameload" can
		// be seen before the menu replaces it.
		Game.Start ();
		Engine.Reset ();
		Scenes.Register ();
		Application.LoadLevel ("gameload");
		Engine.Frame ();
		Assert.Equal (new[] { "box LOADING..." }, Engine.screen);
		Assert.Equal (new[] { "AppLovin.InitializeSdk", "AppLovin.SetHasUserConsent false", "AppLovin.SetIsAgeRestrictedUser true" }, Engine.log);
		// Loading "gameload" stays in that scene through the fourth frame. It reaches "mainMenu"
		// within three more frames.
		Engine.Frames (4);
		Assert.Equal ("gameload", Application.loadedLevelName);
		Engine.Frames (3);
		Assert.Equal ("mainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void MainMenuSetsUpAndOpensChaptersOptionsOrQuits () {
		Game.Start ();
		mainMenu menu = Game.Find<mainMenu> ();
		// Skips the three boot entries; the next two repeat the consent pair.
		Assert.Equal (new[] { "AppLovin.SetHasUserConsent false", "AppLovin.SetIsAgeRestrictedUser true" }, Engine.log.Skip (3).Take (2));
		Assert.Equal (25, menu.menuSkin.box.fontSize);
		Assert.All (menu.missionImg.Concat (menu.weatherIcons).Concat (menu.truckIcons), t => Assert.Equal (160, t.height));
		Assert.True (menu.audio.isPlaying);
		// This button leaves the menu on its main page.
		Game.Click ("btn_multiplayer");
		Assert.Equal ("main", menu.showMenu);
		Game.Click ("btn_options");
		// GUI.Window draws "window " + id + " " + title, so an empty title leaves the trailing
		// space.
		Assert.True (Game.Shows ("window 0 "));
		Game.Click ("btn_back");
		Game.Click ("btn_play");
		Assert.True (Game.Shows ("box Chapter 4"));
		Game.Click ("btn_exit");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void InterstitialOnlyWhileAdsPerMenuVisitStayBelowThreeTenths () {
		Game.Start ();
		int[] shown = new int[4];
		for (int visit = 0; visit < 4; visit++) {
			if (visit > 0) {
				Application.LoadLevel ("mainMenu");
				Engine.Frame ();
			}
			shown [visit] = Engine.log.Count (l => l == "AppLovin.ShowInterstitial");
			Engine.log.Clear ();
		}
		// Counts interstitials for the first visit and three reloads of the menu. Only the first
		// and the fourth show one.
		Assert.Equal (new[] { 1, 0, 0, 1 }, shown);
	}

	[Fact]
	public void OptionsToggleAndAreReadBackAfterARestart () {
		Game.Start ();
		Game.Click ("btn_options");
		Assert.True (Game.Shows ("label ON") && Game.Shows ("label Left") && Game.Shows ("label Touch"));
		Game.Click (">");
		Assert.False (Game.Find<mainMenu> ().audio.isPlaying);
		Game.Click ("<", 1);
		Game.Click (">", 2);
		Assert.True (Game.Shows ("label OFF") && Game.Shows ("label Right") && Game.Shows ("label Wheel"));
		Game.Click ("<");
		Assert.True (Game.Find<mainMenu> ().audio.isPlaying);

		// The program itself, started twice: music off, steering right, wheel; then read back.
		File.Delete (Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt"));
		// The file is deleted first, so the first run starts from default options. Clicks name
		// controls by their drawing-order number. The second run only reopens the screen, so the
		// OFF, Right and Wheel labels must come from the saved preferences.
		Game.Run ("frames 10", "click 4", "click 3", "click 4", "click 8");
		string again = Game.Run ("frames 10", "click 4");
		Assert.Contains ("label OFF", again);
		Assert.Contains ("label Right", again);
		Assert.Contains ("label Wheel", again);
	}

	[Fact]
	public void ChapterSelectOpensThatChaptersLevelsAndGoesBack () {
		Game.Start ();
		Game.Click ("btn_play");
		Assert.Equal (4, Engine.screen.Count (l => l == "box Select"));
		Game.Click ("Select", 1);
		// With default progress, all four levels of chapter 2 are locked. No next arrow appears,
		// since four levels fit on one page.
		Assert.Equal (4, Engine.screen.Count (l => l == "box Locked"));
		Assert.DoesNotContain (Engine.screen, l => l.EndsWith ("btn_next"));
		Game.Click ("btn_back");
		Assert.True (Game.Shows ("box Chapter 1"));
		Game.Click ("btn_back");
		Assert.Equal ("main", Game.Find<mainMenu> ().showMenu);
	}

	[Fact]
	public void UnlockedLevelLoadsThroughLevelloadAndLockedDoesNothing () {
		Game.Start ();
		// With lastLevel 10, the first two levels of chapter 2 are open; choosing the second loads
		// "drl_2_2" by way of "levelload".
		DATA.lastLevel = 10;
		Game.Click ("btn_play");
		Game.Click ("Select", 1);
		Assert.Equal (new[] { "box Select", "box Select", "box Locked", "box Locked" }, Engine.screen.Where (l => l == "box Select" || l == "box Locked"));
		// Clicking a locked level leaves the menu as it is.
		Game.Click ("Locked");
		Assert.Equal ("mainMenu", Application.loadedLevelName);
		Game.Click ("Select", 1);
		Assert.Equal ("drl_2_2", DATA.levelToLoad);
		Assert.Equal ("levelload", Application.loadedLevelName);
		Assert.True (Game.Shows ("box LOADING..."));
	}

	[Fact]
	public void EightLevelChapterShowsFiveThenThreeWithArrows () {
		Game.Start ();
		// Level 20 opens all eight levels of chapter 1. They are shown five on the first page and
		// three on the second. The third entry on the second page is the eighth level, "drl_1_8".
		DATA.lastLevel = 20;
		Game.Click ("btn_play");
		Game.Click ("Select");
		Assert.Equal (5, Engine.screen.Count (l => l == "box Select"));
		Game.Click ("btn_next");
		Assert.Equal (3, Engine.screen.Count (l => l == "box Select"));
		Assert.Equal (2, Engine.screen.Count (l => l.EndsWith ("btn_back")));
		Game.Click ("Select", 2);
		Assert.Equal ("drl_1_8", DATA.levelToLoad);
		// A chapter of ten levels shows five on each page.
		Game.Start ();
		// The count is changed after Game.Start, so a ten-level chapter splits into pages of five
		// and five.
		DATA.chapterLevels [1] = 10;
		Game.Click ("btn_play");
		Game.Click ("Select");
		Game.Click ("btn_next");
		Assert.Equal (5, Engine.screen.Count (l => l == "box Locked"));
	}

	[Fact]
	public void LevelListShowsRecordsAsMinutesSecondsAndTenths () {
		Game.Start ();
		// 75.26 seconds is 1 minute 15.26 seconds, shown as "1:15.3"; 62 seconds is "1:02.0".
		// Level 2 has no record and shows "--:--".
		DATA.levelRecord [1] = 75.26f;
		DATA.levelRecord [3] = 62f;
		Game.Click ("btn_play");
		Game.Click ("Select");
		Assert.Equal (new[] { "box 1:15.3", "box --:--", "box 1:02.0" }, Engine.screen.Where (l => l.Contains (":")).Take (3));
	}

	[Fact]
	public void LevelLoadRestoresTimeScaleThenLoadsTheChosenLevel () {
		Game.Start ();
		// A time scale left at zero must be back to 1 after the first frame of "levelload".
		Time.timeScale = 0;
		DATA.levelToLoad = "drl_3_2";
		Application.LoadLevel ("levelload");
		Engine.Frame ();
		Assert.Equal (1, Time.timeScale);
		Assert.True (Game.Shows ("box LOADING..."));
		Engine.Frames (6);
		Assert.Equal ("drl_3_2", Application.loadedLevelName);
		Assert.Equal (14, Game.Find<gameplayControl> ().levelNum);
	}

	[Fact]
	public void SpaceHidesAndShowsTheMenuAndEscapeQuits () {
		Game.Start ();
		// Space hides everything drawn. Pressing it again brings back the menu, whose play button
		// is control 2.
		Game.Press ("space");
		Assert.Empty (Engine.screen);
		Game.Press ("space");
		Assert.True (Game.Shows ("[2] button btn_play"));
		Game.Press ("escape");
		Assert.True (Engine.quit);
	}
}
