/*
 * Runs one mission. Awake spawns the level's car at firstRP, and Start resets the shared static
 * flags and sizes the skin. Update counts time while the run is live, and OnGUI draws the HUD plus
 * whichever window the flags select. START shows the intro window until GO clears it; PAUSE and
 * VIEW open the pause and camera windows, and FINISH shows the finish window. finish() saves
 * unlock progress and best times.
 */
using UnityEngine;
using System.Collections;

public class gameplayControl : MonoBehaviour {
	public GUISkin gameplaySkin;
	/// <summary>
	/// Set true only by the GO button; Start clears it for each mission.
	/// </summary>
	public static bool INPUT = false;
	public static bool START = false;
	public static bool FINISH = false;
	public static bool VIEW = false;
	public static bool PAUSE = false;
	/// <summary>
	/// Read from a vertical slider running from 1 at the top to 0 at the bottom, then truncated to
	/// int, so only the topmost position yields 1.
	/// </summary>
	public static int sldGear = 1;
	/// <summary>
	/// Seconds of live run time; it does not grow before GO, after finish or while paused.
	/// </summary>
	public float gameTime = 0;
	int minutes;
	float seconds;
	string secondsDisp;
	string timeDisplay;
	string finishString;
	SoundController carAudio;
	bool isProp;
	public bool flagFinished;
	public int levelNum;
	public Transform firstRP;
	public GameObject car;
	public camSwitcher camSwitcherScript;
	/// <summary>
	/// Centered half-screen window shared by the intro, finish and pause windows, sized once from
	/// the screen at creation.
	/// </summary>
	private Rect windowRect = new Rect ((Screen.width / 4), (Screen.height / 4), (Screen.width / 2), (Screen.height / 2));
	/// <summary>
	/// Camera-picker window 3/5 of screen height wide and 3.2/5 tall, centered horizontally; at
	/// 1920x1080 it is 648 wide at x 636, y 216, and 691.2 tall.
	/// </summary>
	private Rect windowRectSq = new Rect ((Screen.width - (3 * Screen.height / 5)) / 2, Screen.height / 5, 3 * Screen.height / 5, 3.2f * Screen.height / 5);
	public Texture btn_cf;
	public Texture btn_cfr;
	public Texture btn_cr;
	public Texture btn_cbr;
	public Texture btn_cb;
	public Texture btn_cbl;
	public Texture btn_cl;
	public Texture btn_cfl;
	public Texture btn_reset;
	public Texture btn_pause;
	
	public void Awake () {
		// Spawned in Awake so that Start can already read carScript and SoundController from it;
		// the prefab name comes from DATA.levelCar indexed by levelNum.
		car = (GameObject)Instantiate (Resources.Load (DATA.levelCar [levelNum]), firstRP.position, firstRP.rotation);
	}
	public void Start()
	{
		// Static flags outlive scene loads, so each mission resets them here; START true opens the
		// intro window.
		INPUT = false;
		START = true;
		FINISH = false;
		VIEW = false;
		PAUSE = false;
		gameTime = 0;
		minutes = 0;
		secondsDisp = "00.0";
		((carScript)car.gameObject.GetComponent (typeof(carScript))).lastResetPos = firstRP;
		carAudio = (SoundController)car.gameObject.GetComponent (typeof(SoundController));
		// Sizes scale with screen width using integer division; at width 1280 the font is 32 and
		// the slider thumb padding is 42.
		gameplaySkin.label.fontSize = Screen.width / 40;
		gameplaySkin.verticalSliderThumb.overflow.right = Screen.width / 20;
		gameplaySkin.verticalSliderThumb.padding.top = Screen.width / 30;
		gameplaySkin.verticalSliderThumb.padding.bottom = Screen.width / 30;
		gameplaySkin.verticalSlider.overflow.right = Screen.width / 20;
		gameplaySkin.verticalSlider.overflow.top = Screen.width / 40;
		gameplaySkin.verticalSlider.overflow.bottom = Screen.width / 40;
		// Music plays at volume 0.2 only when the option equals 1.
		if (DATA.optMusic == 1) {
			audio.Play ();
			audio.volume = .2f;
		}
		// With isProp false, finish() saves progress and the finish window shows its menu buttons.
		isProp = false;
	}
	public void Update()
	{
		// Escape pauses only during the live run, not over the intro or finish windows.
		if (Input.GetKey ("escape") && !START && !PAUSE && !FINISH) {
			StartCoroutine (enablePause ());
		}
		if (!START && !FINISH && !PAUSE) {
			countTime ();
		}
	}
	public void countTime()
	{
		// Time is rounded to tenths, then split: 75.34 s gives 753 tenths, minutes 1, seconds
		// 15.3, shown as "15.3".
		gameTime = gameTime + Time.deltaTime;
		minutes = (int)(Mathf.Round (gameTime * 10) / 600);
		seconds = Mathf.Round (gameTime * 10) % 600 / 10;
		// Rounds again to one decimal to strip floating-point noise left by the division.
		seconds = Mathf.Round (seconds * 10) / 10;
		secondsDisp = seconds.ToString ();
		// Pads to two digits, so 2 seconds becomes "02".
		if (seconds < 10) {
			secondsDisp = "0" + secondsDisp;
		}
		// Whole values print without a decimal, so ".0" keeps the width fixed; 62.0 s shows as
		// 1:02.0.
		if (seconds % 1 == 0) {
			secondsDisp = secondsDisp + ".0";
		}
	}
	/// <summary>
	/// Single callback for all windows, branching on the ID OnGUI passes: 0 intro, 1 finish, 2
	/// pause, 3 camera picker.
	/// </summary>
	void DoMyWindow(int windowID)
	{
		if (windowID == 0) {
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label("Drive the truck to the finish as quick as you can", GUILayout.Width(Screen.width/2.5f));
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			if (GUILayout.Button("GO", GUILayout.Width(Screen.width / 10), GUILayout.Height(Screen.height/15))) {
				// Clearing START lets Update start the timer and shows the HUD buttons.
				START = false;
				INPUT = true;
			}
			GUILayout.FlexibleSpace();
			if (GUILayout.Button("Main menu", GUILayout.Width(Screen.width / 10), GUILayout.Height(Screen.height/15))) {
				Application.LoadLevel ("mainMenu");
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
		}
		if (windowID == 1) {
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label(finishString, GUILayout.Width(Screen.width/2.5f));
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			if (!isProp) {
				if (GUILayout.Button("Main Menu", GUILayout.Width(Screen.width / 7), GUILayout.Height(Screen.height/15))) {
					Application.LoadLevel("mainMenu");
				}
				GUILayout.FlexibleSpace();
				// Offered only while levelNum is below 20; it reads levelNames[levelNum + 1], and
				// the levelload scene then loads that name.
				if (levelNum < 20 && GUILayout.Button("Next mission", GUILayout.Width(Screen.width / 7), GUILayout.Height(Screen.height/15))) {
					DATA.levelToLoad = DATA.levelNames[levelNum + 1];
					Application.LoadLevel("levelload");
				}
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
		}
		if (windowID == 2) {
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label("Pause", GUILayout.Width(Screen.width/2.5f));
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			if (GUILayout.Button("Continue", GUILayout.Width(Screen.width / 7), GUILayout.Height(Screen.height/15))) {
				disablePause();
			}
			GUILayout.FlexibleSpace();
			if (GUILayout.Button("Main Menu", GUILayout.Width(Screen.width / 7), GUILayout.Height(Screen.height/15))) {
				Application.LoadLevel("mainMenu");
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
		}
		// Three-by-three grid of camera angles in degrees, negative to the left and positive to
		// the right; each choice also closes the window.
		if (windowID == 3) {
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			if (GUILayout.Button(btn_cfl, GUILayout.Width(Screen.width / 10), GUILayout.Height(Screen.width / 10))) {
				camSwitcherScript.setAngle(-35);
				VIEW = false;
			}
			GUILayout.FlexibleSpace();
			if (GUILayout.Button(btn_cf, GUILayout.Width(Screen.width / 10), GUILayout.Height(Screen.width / 10))) {
				camSwitcherScript.setAngle(0);
				VIEW = false;
			}
			GUILayout.FlexibleSpace();
			if (GUILayout.Button(btn_cfr, GUILayout.Width(Screen.width / 10), GUILayout.Height(Screen.width / 10))) {
				camSwitcherScript.setAngle(35);
				VIEW = false;
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			if (GUILayout.Button(btn_cl, GUILayout.Width(Screen.width / 10), GUILayout.Height(Screen.width / 10))) {
				camSwitcherScript.setAngle(-90);
				VIEW = false;
			}
			GUILayout.FlexibleSpace();
			// Blank centre button resets the view to straight ahead, like the front button.
			if (GUILayout.Button("   ", GUILayout.Width(Screen.width / 10), GUILayout.Height(Screen.width / 10))) {
				camSwitcherScript.setAngle(0);
				VIEW = false;
			}
			GUILayout.FlexibleSpace();
			if (GUILayout.Button(btn_cr, GUILayout.Width(Screen.width / 10), GUILayout.Height(Screen.width / 10))) {
				camSwitcherScript.setAngle(90);
				VIEW = false;
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			if (GUILayout.Button(btn_cbl, GUILayout.Width(Screen.width / 10), GUILayout.Height(Screen.width / 10))) {
				camSwitcherScript.setAngle(-155);
				VIEW = false;
			}
			GUILayout.FlexibleSpace();
			if (GUILayout.Button(btn_cb, GUILayout.Width(Screen.width / 10), GUILayout.Height(Screen.width / 10))) {
				camSwitcherScript.setAngle(180);
				VIEW = false;
			}
			GUILayout.FlexibleSpace();
			if (GUILayout.Button(btn_cbr, GUILayout.Width(Screen.width / 10), GUILayout.Height(Screen.width / 10))) {
				camSwitcherScript.setAngle(155);
				VIEW = false;
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
		}
	}
	public IEnumerator enablePause()
	{
		// Audio stops at once, but PAUSE and the zero time scale apply only after the next fixed
		// step; the wait must come first, because fixed steps stop while the time scale is 0.
		AudioListener.pause = true;
		yield return new WaitForFixedUpdate ();
		PAUSE = true;
		Time.timeScale = 0;
	}
	public void disablePause()
	{
		// Undoes all three pause effects in the same frame.
		AudioListener.pause = false;
		PAUSE = false;
		Time.timeScale = 1;
	}
	public void finish()
	{
		flagFinished = true;
		if (!isProp) {
			// Unlocks the next level only when the highest unlocked level is finished, and
			// persists it in PlayerPrefs.
			if (levelNum == DATA.lastLevel) {
				DATA.lastLevel++;
				PlayerPrefs.SetInt("lastLevel", DATA.lastLevel);
			}
			finishString = "Well done, you have reached the finish";
			//records
			if (DATA.levelRecord[levelNum] == 0) {
				DATA.levelRecord[levelNum] = gameTime;
				PlayerPrefsX.SetFloatArray("levelRecord", DATA.levelRecord);
				finishString = "New record!";
			} else {
				if (DATA.levelRecord[levelNum] > gameTime) {
					DATA.levelRecord[levelNum] = gameTime;
					PlayerPrefsX.SetFloatArray("levelRecord", DATA.levelRecord);
					finishString = "New record!";
				}
			}
		}
	}
	public void OnGUI()
	{
		GUI.skin = gameplaySkin;
		if (!START && !FINISH) {
			// Pause button toggles: it resumes if paused and otherwise starts the pause coroutine.
			if (GUI.Button (new Rect (Screen.height / 20, Screen.height / 20, Screen.height / 10, Screen.height / 10), btn_pause)) {
				if (PAUSE) {
					disablePause();
				} else {
					StartCoroutine(enablePause());
				}
			}
		}
		// Hidden while the car's noResetFlag is set; pressing it starts the car's reset coroutine
		// and sets that flag, so the button disappears from the next frame.
		if (!START && !FINISH && !PAUSE && !((carScript)car.gameObject.GetComponent(typeof(carScript))).noResetFlag) {
			if (GUI.Button (new Rect (2 * Screen.height / 20 + Screen.height / 10, Screen.height / 20, Screen.height / 10, Screen.height / 10), btn_reset)) {
				StartCoroutine(((carScript)car.gameObject.GetComponent(typeof(carScript))).resetCarSelf());
				((carScript)car.gameObject.GetComponent(typeof(carScript))).noResetFlag = true;
			}
		}
		// The camera-angle window can be opened only while the mission runs.
		if (!START && !FINISH && !PAUSE) {
			// HUD buttons are squares of height/10 spaced by height/20, so they start at 0.05, 0.2
			// and 0.35 of screen height.
			if (GUI.Button (new Rect (3 * Screen.height / 20 + 2 * Screen.height / 10, Screen.height / 20, Screen.height / 10, Screen.height / 10), btn_cf)) {
				VIEW = true;
			}
		}
		timeDisplay = minutes + ":" + secondsDisp;
		GUILayout.BeginArea (new Rect (0, 10, Screen.width, Screen.height / 15));
		GUILayout.BeginHorizontal ();
		GUILayout.FlexibleSpace ();
		GUILayout.Box ("", GUILayout.Width (Screen.width / 9), GUILayout.Height (Screen.height / 15));
		// Draws the timer text over the empty box by reusing the box's layout rect.
		GUI.Label (GUILayoutUtility.GetLastRect (), timeDisplay);
		GUILayout.FlexibleSpace ();
		GUILayout.EndHorizontal ();
		GUILayout.EndArea ();
		// optSteerPos 0 puts the gear slider on the left edge; any other value places it at
		// width/1.12, about 89% across.
		if (DATA.optSteerPos == 0) {
			GUILayout.BeginArea (new Rect (Screen.width / 40, Screen.height / 3, Screen.width / 10, Screen.height / 2.75f));
			GUILayout.BeginHorizontal();
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			sldGear = (int)GUILayout.VerticalSlider (sldGear, 1, 0, GUILayout.Width (Screen.width / 15), GUILayout.Height (Screen.height / 3.75f));
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
		}
		else {
			GUILayout.BeginArea (new Rect (Screen.width / 1.12f, Screen.height / 3, Screen.width / 10, Screen.height / 2.75f));
			GUILayout.BeginHorizontal();
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			sldGear = (int)GUILayout.VerticalSlider (sldGear, 1, 0, GUILayout.Width (Screen.width / 15), GUILayout.Height (Screen.height / 3.75f));
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
		}
		// Assigning the returned rect keeps each window's position between frames.
		if (START) windowRect = GUI.Window (0, windowRect, DoMyWindow, "");
		if (FINISH) windowRect = GUI.Window (1, windowRect, DoMyWindow, "");
		if (PAUSE) windowRect = GUI.Window (2, windowRect, DoMyWindow, "");
		if (VIEW) windowRectSq = GUI.Window (3, windowRectSq, DoMyWindow, "");
	}
	public int calcScore()
	{
		// Whole seconds times 10 are subtracted from 72000: 95.7 s scores 71050, 7099 s scores
		// 1010, and 7100 s or more hits the floor of 1000.
		int levelScore = (int)gameTime;
		levelScore = levelScore * 10;
		if (levelScore < 71000) {
			return 72000 - levelScore;
		} else {
			return 1000;
		}
	}
}
