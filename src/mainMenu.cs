/*
 * Draws an IMGUI front end, and the showMenu string picks which screen each OnGUI pass draws:
 * main, options, chapter list or level list. Start sizes fonts and icons to the screen width,
 * starts music from the stored setting and may show an interstitial ad. Settings and level choices
 * pass through static fields on DATA, and options are also saved to PlayerPrefs. A chosen level is
 * handed on by setting DATA.levelToLoad before the loading scene is loaded. getLevelNum turns a
 * level number within a chapter into the running number that indexes DATA's per-level arrays.
 */
using UnityEngine;

public class mainMenu : MonoBehaviour
{
	
	public GUISkin menuSkin;
	/// <summary>
	/// Names the screen that OnGUI draws; only the four strings compared there have any effect, and
	/// any other value draws nothing.
	/// </summary>
	public string showMenu;
	/// <summary>
	/// Options window placed at a sixth of the width and a fifth of the height, two thirds wide and
	/// three fifths high; e.g. 1200x800 gives x 200, y 160, 800 by 480. Screen size is read when
	/// the component is created, and the rect is then updated from GUI.Window.
	/// </summary>
	private Rect windowRect = new Rect(Screen.width/6,Screen.height/5, 4*Screen.width/6, 3*Screen.height/5);
	
	public Texture btn_play;
	public Texture btn_multiplayer;
	public Texture btn_options;
	public Texture btn_exit;
	public Texture btn_next;
	public Texture btn_back;
	public Texture bg_chapter;

	/// <summary>
	/// Indexed by chapter number in the chapter list, which counts from 1.
	/// </summary>
	public Texture[] missionImg;
	/// <summary>
	/// Indexed by the values stored in DATA.levelWeather.
	/// </summary>
	public Texture[] weatherIcons;
	/// <summary>
	/// Indexed by the values stored in DATA.levelTruck.
	/// </summary>
	public Texture[] truckIcons;

	/// <summary>
	/// Selects which group of chapters the chapter list shows; Start sets it to 1 and nothing here
	/// changes it.
	/// </summary>
	private int missionsPage;
	/// <summary>
	/// Page of the level list, 1 or 2; reset to 1 whenever a chapter is picked.
	/// </summary>
	private int levelsPage;
	/// <summary>
	/// Chapter whose levels the level list shows, counted from 1.
	/// </summary>
	private int chapterSelection;
	public GUIStyle buttons;
	public GUIStyle selectBtn;
	public GUIStyle cStyle;

	
	
	void Awake()
	{ 

		// Consent flags go to the ad SDK in Awake, so they are set before Start can request an
		// interstitial.
		AppLovin.SetHasUserConsent("false");
      	AppLovin.SetIsAgeRestrictedUser("true");
	}


	void Start()
	{

		
		showMenu = "main";
		
		missionsPage = 1;
		levelsPage = 1;

		// Text scales with screen width, e.g. 1000 pixels wide gives size 20.
		menuSkin.label.fontSize = Screen.width/50;
		menuSkin.button.fontSize = Screen.width/50;
		menuSkin.label.fontSize = Screen.width/50;
		menuSkin.box.fontSize = Screen.width/50;
		selectBtn.fontSize = Screen.width/50;
		cStyle.fontSize = Screen.width/50;
		
		// Icons are resampled in place to a square an eighth of the screen width. The fixed
		// indexes need at least five mission images and four each of weather and truck icons, all
		// of them Texture2D.
		TextureScale.Bilinear((Texture2D)missionImg[0],Screen.width/8,Screen.width/8);
		TextureScale.Bilinear((Texture2D)missionImg[1],Screen.width/8,Screen.width/8);
		TextureScale.Bilinear((Texture2D)missionImg[2],Screen.width/8,Screen.width/8);
		TextureScale.Bilinear((Texture2D)missionImg[3],Screen.width/8,Screen.width/8);
		TextureScale.Bilinear((Texture2D)missionImg[4],Screen.width/8,Screen.width/8);
		
		TextureScale.Bilinear((Texture2D)weatherIcons[0],Screen.width/8,Screen.width/8);
		TextureScale.Bilinear((Texture2D)weatherIcons[1],Screen.width/8,Screen.width/8);
		TextureScale.Bilinear((Texture2D)weatherIcons[2],Screen.width/8,Screen.width/8);
		TextureScale.Bilinear((Texture2D)weatherIcons[3],Screen.width/8,Screen.width/8);
		
		TextureScale.Bilinear((Texture2D)truckIcons[0],Screen.width/8,Screen.width/8);
		TextureScale.Bilinear((Texture2D)truckIcons[1],Screen.width/8,Screen.width/8);
		TextureScale.Bilinear((Texture2D)truckIcons[2],Screen.width/8,Screen.width/8);
		TextureScale.Bilinear((Texture2D)truckIcons[3],Screen.width/8,Screen.width/8);
		
		// Music starts only when the stored option is 1, which matches the ON label in the options
		// window.
		if (DATA.optMusic == 1)
			audio.Play();
		
		// syncCC runs first after three seconds and then every fifteen.
		InvokeRepeating("syncCC",3,15);
		
		// Clears any global audio pause so the menu music can be heard.
		AudioListener.pause = false;

		
		// menuLC counts menu visits and, together with adLC, sets how often an interstitial
		// appears.
		DATA.menuLC += 1;
		
		if(Application.isEditor == false)
		{
			// An interstitial is shown and counted only while adLC divided by menuLC is below 0.3,
			// and never in the editor.
			if ( DATA.adLC/DATA.menuLC < 0.3f )
			{
				AppLovin.ShowInterstitial();
				DATA.adLC += 1;
			}
		}
		
	}

	void Update()
	{


	}

	



	/// <summary>
	/// Body of the options window, called by GUI.Window with id 0. It lays out four columns:
	/// labels, left arrows, current values and right arrows. Each setting has two values, so both
	/// arrows of a row do the same thing and flip it. Every change is written to DATA and to
	/// PlayerPrefs, so it takes effect now and also survives a restart.
	/// </summary>
	void DoMyWindow(int windowID)
	{
		if (windowID == 0)
		{
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.Label("Music", GUILayout.Width(Screen.width/4));
			GUILayout.FlexibleSpace();
			GUILayout.Label("Steering position", GUILayout.Width(Screen.width/4));
			GUILayout.FlexibleSpace();
			GUILayout.Label("Steering mode", GUILayout.Width(Screen.width/4));
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			if (GUILayout.Button("<", GUILayout.Width(Screen.width/10)))
			{
				// Turning music off also stops the menu audio, and turning it on starts it.
				if (DATA.optMusic == 1)
				{
					DATA.optMusic = 0;
					PlayerPrefs.SetInt("optMusic",0);
					audio.Stop();
				}
				else
				{
					DATA.optMusic = 1;
					PlayerPrefs.SetInt("optMusic",1);
					audio.Play();
				}
			}
			GUILayout.FlexibleSpace();
			if (GUILayout.Button("<", GUILayout.Width(Screen.width/10)))
			{
				if (DATA.optSteerPos == 1)
				{
					DATA.optSteerPos = 0;
					PlayerPrefs.SetInt("optSteerPos",0);
				}
				else
				{
					DATA.optSteerPos = 1;
					PlayerPrefs.SetInt("optSteerPos",1);
				}
			}
			GUILayout.FlexibleSpace();
			if (GUILayout.Button("<", GUILayout.Width(Screen.width/10)))
			{
				// Steering mode uses 1 and 2; any value other than 2 counts as Touch and flips to
				// 2.
				if (DATA.optSteerMode == 2)
				{
					DATA.optSteerMode = 1;
					PlayerPrefs.SetInt("optSteerMode",1);
				}
				else
				{
					DATA.optSteerMode = 2;
					PlayerPrefs.SetInt("optSteerMode",2);
				}
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			if (DATA.optMusic == 1)
				GUILayout.Label("ON", GUILayout.Width(Screen.width/9));
			else
				GUILayout.Label("OFF", GUILayout.Width(Screen.width/9));
			GUILayout.FlexibleSpace();
			// optSteerPos 1 shows Left and any other value shows Right.
			if (DATA.optSteerPos == 1)
				GUILayout.Label("Left", GUILayout.Width(Screen.width/9));
			else
				GUILayout.Label("Right", GUILayout.Width(Screen.width/9));
			GUILayout.FlexibleSpace();
			if (DATA.optSteerMode == 2)
				GUILayout.Label("Wheel", GUILayout.Width(Screen.width/9));
			else
				GUILayout.Label("Touch", GUILayout.Width(Screen.width/9));
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			if (GUILayout.Button(">",GUILayout.Width(Screen.width/10)))
			{
				if (DATA.optMusic == 1)
				{
					DATA.optMusic = 0;
					PlayerPrefs.SetInt("optMusic",0);
					audio.Stop();
				}
				else
				{
					DATA.optMusic = 1;
					PlayerPrefs.SetInt("optMusic",1);
					audio.Play();
				}
			}
			GUILayout.FlexibleSpace();
			if (GUILayout.Button(">",GUILayout.Width(Screen.width/10)))
			{
				if (DATA.optSteerPos == 1)
				{
					DATA.optSteerPos = 0;
					PlayerPrefs.SetInt("optSteerPos",0);
				}
				else
				{
					DATA.optSteerPos = 1;
					PlayerPrefs.SetInt("optSteerPos",1);
				}
			}
			GUILayout.FlexibleSpace();
			if (GUILayout.Button(">",GUILayout.Width(Screen.width/10)))
			{
				if (DATA.optSteerMode == 2)
				{
					DATA.optSteerMode = 1;
					PlayerPrefs.SetInt("optSteerMode",1);
				}
				else
				{
					DATA.optSteerMode = 2;
					PlayerPrefs.SetInt("optSteerMode",2);
				}
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
		}
	}
	
	
	
	/// <summary>
	/// Unity calls this once per GUI event, several times a frame, so the layout calls for the
	/// current showMenu must come in the same order on every pass.
	/// </summary>
	void OnGUI()
	{
		GUI.skin = menuSkin;
		
		if (showMenu == "main")
		{
			
			// Exit button in the top-right corner, about a tenth of the screen height square,
			// drawn on every screen.
			if(GUI.Button(new Rect(Screen.width-Screen.height/10-20,20,Screen.height/10+5,Screen.height/10),btn_exit))
				Application.Quit();
			// Main buttons form a column over the middle third of the screen, and the flexible
			// spaces centre it vertically.
			GUILayout.BeginArea(new Rect(Screen.width/3,0,Screen.width/3,Screen.height));
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			if (GUILayout.Button(btn_play, GUILayout.Width(Screen.width/3), GUILayout.Height(Screen.width/15)))
				showMenu = "missionsMain";
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.Space(Screen.height/15);
			
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			// The multiplayer button is drawn, but a press changes nothing.
			if (GUILayout.Button(btn_multiplayer, GUILayout.Width(Screen.width/3), GUILayout.Height(Screen.width/15)))
			{ }
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.Space(Screen.height/15);
			
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			if (GUILayout.Button(btn_options, GUILayout.Width(Screen.width/3), GUILayout.Height(Screen.width/15)))
				showMenu = "options";
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.EndArea();
		}
		else if (showMenu == "options")
		{
			
			if(GUI.Button(new Rect(Screen.width-Screen.height/10-20,20,Screen.height/10+5,Screen.height/10),btn_exit))
				Application.Quit();
			// Back button in the top-left corner returns to the main screen.
			if(GUI.Button(new Rect(20,20,Screen.height/10+5,Screen.height/10),btn_back))
				showMenu = "main";
			
			// Storing the returned rect keeps whatever position GUI.Window reports.
			windowRect = GUI.Window(0, windowRect, DoMyWindow, "");
			
		}
		else if (showMenu == "missionsMain")
		{
			
			if(GUI.Button(new Rect(Screen.width-Screen.height/10-20,20,Screen.height/10+5,Screen.height/10),btn_exit))
				Application.Quit();
			if(GUI.Button(new Rect(20,20,Screen.height/10+5,Screen.height/10),btn_back))
				showMenu = "main";
			
			GUILayout.BeginArea(new Rect(0,Screen.height/8,Screen.width,3*Screen.height/4));
			GUILayout.FlexibleSpace();
			
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.FlexibleSpace();
			
			// Four chapter cards. With missionsPage 1 the index (missionsPage-1)*3+a gives
			// chapters 1 to 4, which also index chapterNames and missionImg.
			for (int a=1;a<5;a++)
			{
				GUILayout.BeginVertical(GUILayout.Width(Screen.width/6),GUILayout.Height(3*Screen.height/5));
				GUILayout.FlexibleSpace();
				GUILayout.Box( DATA.chapterNames[(missionsPage-1)*3+a] );
				GUILayout.Space(Screen.height/50);
				GUILayout.Box(missionImg[(missionsPage-1)*3+a]);
				GUILayout.Space(Screen.height/50);
				
				// The Select box is laid out for its style and size, and an invisible button over
				// its rect makes it clickable.
				GUILayout.Box("Select",selectBtn);
				if(GUI.Button(GUILayoutUtility.GetLastRect(),""))
				{
					// Picking a chapter resets the level list to its first page.
					chapterSelection = (missionsPage-1)*3+a;
					levelsPage = 1;
					showMenu = "missionSelect";
				}
				GUILayout.FlexibleSpace();
				
				GUILayout.EndVertical();
				
				if (a!=4)
					GUILayout.Space(Screen.width/15);
			}
			
			GUILayout.FlexibleSpace();
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.EndArea();
			
		}
		else if (showMenu == "missionSelect")
		{
			
			if(GUI.Button(new Rect(Screen.width-Screen.height/10-20,20,Screen.height/10+5,Screen.height/10),btn_exit))
				Application.Quit();
			if(GUI.Button(new Rect(20,20,Screen.height/10+5,Screen.height/10),btn_back))
				showMenu = "missionsMain";
			
			
			GUILayout.BeginArea(new Rect(0,Screen.height/8,Screen.width,3*Screen.height/4));
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			
			// Chapters with more than five levels are split over two pages with arrows, and
			// shorter chapters list all their levels in one row.
			if (DATA.chapterLevels[chapterSelection] > 5)
			{
				GUILayout.FlexibleSpace();
				
				// When there is no previous page, an empty space the width of the arrow keeps the
				// row in the same place.
				if (levelsPage > 1)
				{
					GUILayout.BeginVertical();
					GUILayout.FlexibleSpace();
					if(GUILayout.Button(btn_back,GUILayout.Width(Screen.width/10), GUILayout.Height(2*Screen.height/5)))
						levelsPage--;
					GUILayout.FlexibleSpace();
					GUILayout.EndVertical();
				}
				else
					GUILayout.Space(Screen.width/10);
				
				
				GUILayout.Space(Screen.width/15);
				
				GUILayout.FlexibleSpace();
				// Page 1 shows five levels. Page 2 shows the remainder, e.g. with 8 levels:
				// 6-1*(10-8)=4, so a runs 1 to 3 and covers levels 6 to 8.
				for (int a=1; a < (6-(levelsPage-1)*(10-DATA.chapterLevels[chapterSelection])); a++)
				{
					GUILayout.BeginVertical(GUILayout.Width(Screen.width/8),GUILayout.Height(3*Screen.height/5));
					GUILayout.FlexibleSpace();
					
					// getLevelNum turns each level into its running number, with page 2 slot 1
					// being chapter level 6, to index the truck, weather, record and unlock data.
					GUILayout.Box(truckIcons[DATA.levelTruck[getLevelNum(a + ((levelsPage-1)*5))]],GUILayout.Width(Screen.width/8),GUILayout.Height(Screen.width/8));
					GUILayout.Space(Screen.height/50);
					
					GUILayout.Box(weatherIcons[DATA.levelWeather[getLevelNum(a + ((levelsPage-1)*5))]],GUILayout.Width(Screen.width/8),GUILayout.Height(Screen.width/8));
					GUILayout.Space(Screen.height/50);
					// A record of 0 means none is stored, so dashes are shown.
					if (DATA.levelRecord[getLevelNum(a + ((levelsPage-1)*5))] == 0)
						GUILayout.Box("--:--");
					else
						GUILayout.Box(displayTime(DATA.levelRecord[getLevelNum(a + ((levelsPage-1)*5))]));
					GUILayout.Space(Screen.height/50);
					
					
					
					// A level is open when its running number is at most DATA.lastLevel.
					if (DATA.lastLevel >= getLevelNum(a + ((levelsPage-1)*5)))
					{
						GUILayout.Box("Select",selectBtn);
						if(GUI.Button(GUILayoutUtility.GetLastRect(),""))
						{
							// The scene name joins the chapter and the level number within it,
							// e.g. chapter 2 level 6 gives drl_2_6; the levelload scene is then
							// loaded.
							DATA.levelToLoad = "drl_" + chapterSelection + "_" + (a + ((levelsPage-1)*5)).ToString();
							Application.LoadLevel("levelload");
						}
					}
					else
					{
						// A locked level gets a button over its box that does nothing.
						GUILayout.Box("Locked",selectBtn);
						if(GUI.Button(GUILayoutUtility.GetLastRect(),""))
						{
							
						}
					}
					GUILayout.FlexibleSpace();
					
					GUILayout.EndVertical();
					GUILayout.FlexibleSpace();
				}
				
				GUILayout.Space(Screen.width/15);
				// There are only two pages, so the next arrow shows on page 1 alone.
				if (levelsPage < 2)
				{
					GUILayout.BeginVertical();
					GUILayout.FlexibleSpace();
					if(GUILayout.Button(btn_next,GUILayout.Width(Screen.width/10), GUILayout.Height(2*Screen.height/5)))
						levelsPage++;
					GUILayout.FlexibleSpace();
					GUILayout.EndVertical();
				}
				else
					GUILayout.Space(Screen.width/10);
				
				
				GUILayout.FlexibleSpace();
			}
			else
			{
				
				GUILayout.Space(Screen.width/15);
				GUILayout.FlexibleSpace();
				// a runs from 1 to the chapter's level count, all on one page.
				for (int a=1; a < (DATA.chapterLevels[chapterSelection]+1); a++)
				{
					GUILayout.BeginVertical(GUILayout.Width(Screen.width/8),GUILayout.Height(3*Screen.height/5));
					GUILayout.FlexibleSpace();
					
					GUILayout.Box(truckIcons[DATA.levelTruck[getLevelNum(a + ((levelsPage-1)*5))]],GUILayout.Width(Screen.width/8),GUILayout.Height(Screen.width/8));
					GUILayout.Space(Screen.height/50);
					
					GUILayout.Box(weatherIcons[DATA.levelWeather[getLevelNum(a)]],GUILayout.Width(Screen.width/8),GUILayout.Height(Screen.width/8));
					GUILayout.Space(Screen.height/50);
					if (DATA.levelRecord[getLevelNum(a + ((levelsPage-1)*5))] == 0)
						GUILayout.Box("--:--");
					else
						GUILayout.Box(displayTime(DATA.levelRecord[getLevelNum(a + ((levelsPage-1)*5))]));
					GUILayout.Space(Screen.height/50);
					
					
					
					if (DATA.lastLevel >= getLevelNum(a + ((levelsPage-1)*5)))
					{
						GUILayout.Box("Select",selectBtn);
						if(GUI.Button(GUILayoutUtility.GetLastRect(),""))
						{
							// levelsPage is 1 here, so a alone is the level number within the
							// chapter.
							DATA.levelToLoad = "drl_" + chapterSelection + "_" + a.ToString();
							Application.LoadLevel("levelload");
						}
					}
					else
					{
						GUILayout.Box("Locked",selectBtn);
						if(GUI.Button(GUILayoutUtility.GetLastRect(),""))
						{

						}
					}
					GUILayout.FlexibleSpace();
					
					GUILayout.EndVertical();
					GUILayout.FlexibleSpace();
				}
				
				GUILayout.Space(Screen.width/15);
				
			}
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.EndArea();
		}
	}
	
	
	/// <summary>
	/// Adds the level counts of every chapter before chapterSelection, starting at chapter 1, to
	/// ln. E.g. if chapters 1 and 2 have 5 and 8 levels, chapter 3 with ln 2 gives 15.
	/// </summary>
	int getLevelNum(int ln)
	{
		
		int totLev = 0;
		
		for (int a=1; a < chapterSelection; a++)
			totLev += DATA.chapterLevels[a];
		
		return totLev+ln;
	}
	
	
	/// <summary>
	/// Formats seconds as minutes:seconds with one decimal after rounding to tenths. E.g. 75.34
	/// becomes 753 tenths, which is 1 minute and 15.3, so 1:15.3. 62 becomes 620 tenths, which is 1
	/// minute and 2, padded to 02 and given .0, so 1:02.0.
	/// </summary>
	string displayTime(float t)
	{
		int displayMin = (int) (Mathf.Round(t*10)/600);
		float displaySec = Mathf.Round(t*10)%600/10;
		displaySec = Mathf.Round(displaySec*10)/10;
		
		string displaySecStr = displaySec.ToString();
		if (displaySec < 10)
			displaySecStr = "0" + displaySecStr;
		
		if (displaySec%1 == 0)
			displaySecStr = displaySecStr + ".0";
		
		return displayMin.ToString()+":"+displaySecStr;
	}
	
	
	/// <summary>
	/// Target of the InvokeRepeating call set up in Start.
	/// </summary>
	void syncCC()
	{
		
		
	}
	
	
}
