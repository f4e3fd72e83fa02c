/*
 * Plays missions through Game.Mission, then checks the mission script's static flags, the clock
 * label, the buttons, the saved record and progress, and the score. With false as the second
 * argument, a mission begins with its start window still up and the clock stopped until GO is
 * clicked.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests {
	[Fact]
	public void MissionSpawnsTheTruckAtTheResetPointAndGoStartsTheClock () {
		Game.Start ();
		gameplayControl mission = Game.Mission ("drl_1_3", false);
		// Clones get "(Clone)" appended to the template name, here "truck2".
		Assert.Equal ("truck2(Clone)", mission.car.name);
		Assert.Equal (1, mission.firstRP.GetComponent<resetPoint> ().num);
		Assert.Same (mission.firstRP, mission.car.GetComponent<carScript> ().lastResetPos);
		Assert.True (gameplayControl.START && Game.Shows ("label Drive the truck to the finish as quick as you can"));
		// While the start window is up, the pause, reset and camera buttons are not drawn.
		Assert.DoesNotContain (Engine.screen, l => l.EndsWith ("btn_pause") || l.EndsWith ("btn_reset") || l.EndsWith ("btn_cf"));
		Engine.Frames (60);
		// Before GO the clock stays at zero; sixty frames after GO it reads one second.
		Assert.True (Game.Shows ("label 0:00.0"));
		Game.Click ("GO");
		Assert.False (gameplayControl.START);
		Assert.True (gameplayControl.INPUT);
		Engine.Frames (60);
		Assert.True (Game.Shows ("label 0:01.0"));
	}

	[Fact]
	public void ClockShowsMinutesAndPaddedTenths () {
		Game.Start ();
		gameplayControl mission = Game.Mission ("drl_1_1");
		// 61.99 must read "1:02.0": the tenths round up into the seconds, and the seconds are
		// padded to two digits.
		mission.gameTime = 61.99f;
		Engine.Frame ();
		Assert.True (Game.Shows ("label 1:02.0"));
		mission.gameTime = 75.24f;
		Engine.Frame ();
		Assert.True (Game.Shows ("label 1:15.3"));
	}

	[Fact]
	public void PauseByButtonOrEscapeFreezesTimeAfterTheFixedStep () {
		Game.Start ();
		gameplayControl mission = Game.Mission ("drl_1_1");
		// Control 1 is the pause button. Audio pauses after the first frame, but the PAUSE flag
		// and the zero time scale come only one frame later.
		Engine.Click (1);
		Engine.Frame ();
		Assert.True (AudioListener.pause);
		Assert.False (gameplayControl.PAUSE);
		Engine.Frame ();
		Assert.True (gameplayControl.PAUSE && Time.timeScale == 0 && Game.Shows ("label Pause"));
		float paused = mission.gameTime;
		Engine.Frames (30);
		// While the time scale is zero, thirty frames leave the clock unchanged.
		Assert.Equal (paused, mission.gameTime);
		Game.Click ("Continue");
		Assert.False (gameplayControl.PAUSE || AudioListener.pause);
		Assert.True (mission.gameTime > paused);
		Game.Press ("escape");
		Assert.True (gameplayControl.PAUSE);
		Game.Click ("Main Menu");
		Assert.Equal ("mainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void GearSliderSetsTheGearAndStartWindowLeadsBackToTheMenu () {
		Game.Start ();
		Game.Mission ("drl_1_1");
		string slider = Engine.screen.First (l => l.Contains ("slider"));
		// Takes the control number between the leading "[" and the "]" of the slider's line, and
		// sets that slider to 0.
		Engine.Slide (int.Parse (slider.Substring (1, slider.IndexOf (']') - 1)), 0);
		Engine.Frame ();
		Assert.Equal (0, gameplayControl.sldGear);
		Game.Mission ("drl_1_1", false);
		Game.Click ("Main menu");
		Assert.Equal ("mainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ResetPutsTheTruckBackAndHidesItsButtonUntilItEnds () {
		Game.Start ();
		gameplayControl mission = Game.Mission ("drl_1_1");
		Transform truck = mission.car.transform;
		Engine.Frames (30);
		// There is no ground, so within thirty frames the truck falls below its reset point.
		// Control 2 puts it back at the reset point with zero velocity.
		Assert.True (truck.position.y < mission.firstRP.position.y);
		Engine.Click (2);
		Engine.Frame ();
		Assert.Equal (mission.firstRP.position, truck.position);
		Assert.Equal (Vector3.zero, truck.rigidbody.velocity);
		Engine.Frame ();
		// The reset button disappears the frame after use and is back within sixty frames.
		Assert.DoesNotContain ("[2] button btn_reset", Engine.screen);
		Engine.Frames (60);
		Assert.Contains ("[2] button btn_reset", Engine.screen);
	}

	[Fact]
	public void CameraAngleWindowTurnsTheCameraAndCloses () {
		Game.Start ();
		gameplayControl mission = Game.Mission ("drl_1_1");
		Game.Click ("btn_cf");
		Assert.True (gameplayControl.VIEW && Game.Shows ("window 3 "));
		Game.Click ("btn_cbl");
		Assert.False (gameplayControl.VIEW || Game.Shows ("window 3 "));
		// The camera-angle button "btn_cbl" closes the window and leaves the camera turned -155
		// degrees about y.
		Assert.Equal (Quaternion.Euler (0, -155, 0), mission.camSwitcherScript.transform.rotation);
	}

	[Fact]
	public void FinishSavesTheRecordUnlocksTheNextLevelAndOffersIt () {
		Game.Start ();
		gameplayControl mission = Game.Mission ("drl_1_1");
		Engine.Frames (600);
		Game.Touch ("truck1(Clone)", "finish");
		string clock = Engine.screen.First (l => l.StartsWith ("label 0:"));
		Assert.True (gameplayControl.FINISH && Game.Shows ("label New record!"));
		// Finishing level 1 saves progress as 2, and stores the time at index 1 of a 21-element
		// float array in the preferences.
		Assert.Equal (2, PlayerPrefs.GetInt ("lastLevel"));
		Assert.Equal (mission.gameTime, PlayerPrefsX.GetFloatArray ("levelRecord", 0, 21) [1]);
		Engine.Frames (60);
		// After the finish, the clock is frozen: the same label still shows sixty frames later.
		Assert.True (Game.Shows (clock));
		Game.Click ("Next mission");
		Assert.Equal ("drl_1_2", DATA.levelToLoad);
		Engine.Frames (10);
		Assert.Equal ("drl_1_2", Application.loadedLevelName);
		Application.LoadLevel ("mainMenu");
		Engine.Frame ();
		Game.Click ("btn_play");
		Game.Click ("Select");
		Assert.Equal (2, Engine.screen.Count (l => l == "box Select"));
		// Substring(6) removes "label ", so the chapter list must show the same time as the finish
		// clock.
		Assert.True (Game.Shows ("box " + clock.Substring (6)));
	}

	[Fact]
	public void SlowerTimeOrOlderLevelKeepsRecordAndProgress () {
		Game.Start ();
		DATA.lastLevel = 5;
		// A five-second record beats a ten-second run, and progress 5 is already past level 2, so
		// neither changes.
		DATA.levelRecord [1] = 5;
		Game.Mission ("drl_1_1");
		Engine.Frames (600);
		Game.Touch ("truck1(Clone)", "finish");
		Assert.True (Game.Shows ("label Well done, you have reached the finish"));
		Assert.Equal (5, DATA.lastLevel);
		Assert.Equal (5, DATA.levelRecord [1]);
	}

	[Fact]
	public void ScoreDropsTenAWholeSecondThenStaysAt1000 () {
		Game.Start ();
		gameplayControl mission = Game.Mission ("drl_1_1", false);
		// 7099.9 seconds scores 1010 and 7100 scores 1000: the score drops only on whole seconds
		// and stops falling at 1000.
		mission.gameTime = 7099.9f;
		Assert.Equal (1010, mission.calcScore ());
		mission.gameTime = 7100;
		Assert.Equal (1000, mission.calcScore ());
	}

	[Fact]
	public void LastLevelOffersNoNextMission () {
		Game.Start ();
		// "drl_4_4" is the last level, so its finish offers only the main menu.
		Game.Mission ("drl_4_4");
		Game.Touch ("truck4(Clone)", "finish");
		Assert.Contains (Engine.screen, l => l.EndsWith ("button Main Menu"));
		Assert.DoesNotContain (Engine.screen, l => l.EndsWith ("Next mission"));
	}
}
