/*
 * Drives a water surface material from inspector settings, in the editor as well as in play mode.
 * Start tags the object and calls InitShaders, which loads the surface and underwater materials
 * from Resources into arrays indexed by watertype. Each LateUpdate picks the current material from
 * those arrays, or keeps the user's own when materialindependant is set. It then advances the
 * animated textures and scroll offsets, writes a common block of shader properties, lets a switch
 * on watertype override or add to them, and assigns the material to the renderer.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class SmartWaterBrain : MonoBehaviour
{
    /// <summary>
    /// Indexes both stored material arrays and picks the case in LateUpdate's switch; loaded slots
    /// run 0 to 16, and Start forces 0 on Android when autosetup is on.
    /// </summary>
    public int watertype = 1;

    [System.NonSerialized]
    public static bool statusunderwater;

    public GameObject mainTerrain;
    public Texture2D currentdepthmap;
    public int colorspace;
    public int antialias;
    public Shader currentshader;
    public Shader currentshadernonstatic;

    /// <summary>
    /// Receives every property write in LateUpdate and is then assigned to the renderer; in
    /// independent mode it stays whatever the user assigned.
    /// </summary>
    public Material currentmaterial;

    public Material[] storedmaterialwater;

    public Material[] storedmaterialunder;

    [SerializeField]
    private Material excurrentmaterial;

    public bool autosetup;

    public int depthmapmaxy;
    public float shininess;
    public float depthadjust;
    public float flow;
    public float distance;

    public float mix1;
    public float mix2;
    public float mix3;
    public float mix4;

    public bool fixedypos;
    public int foamonoff;

    public int wavesonoff;
    public float wavesamplitude;
    public float wavesintensity;
    public float wavesfrequency;
    public float wavesstepness;
    public float wavesspeed;
    public int debugonoff;

    public bool materialindependant;

    public int depthmapreso = 1024;
    public float adjustborders = 1;


    public int delayx = 10;
    public int delayxtemp;

    public float gamma = 2.2f;

    public Texture2D SmartWaterImage;
    public Texture2D DepthMap;
    public Texture[] caustics;
    /// <summary>
    /// Surface texture frames; there must be at least two, since the index wraps by Length-1 and
    /// the following texture is read as well.
    /// </summary>
    public Texture[] mainwater;
    public int framesPerSecond = 10;

    /// <summary>
    /// Must be assigned: its position becomes _CameraPosition for every type except 5 and 6.
    /// </summary>
    public Camera mycam;

    [System.NonSerialized]
    public static Camera mycamstatic;

    /// <summary>
    /// Must be assigned: its color, intensity and position feed the sun and caustic properties for
    /// every type except 5 and 6, and type 2 reads its color too.
    /// </summary>
    public Light mysun;

    public Camera cam;
    public Light sun;

    [System.NonSerialized]
    public static float myposy;

    public float groundpower;
    public float waterthickness = 1f;
    public float movex;
    public float movey;
    public float depthfactor;
    /// <summary>
    /// Running scroll offsets built from movex and movey; they only accumulate and are sent as
    /// _MovX and _MovY, scaled by 0.2 in some types.
    /// </summary>
    private float movexi;
    private float moveyi;

    public Texture2D fresnelTexture;
    public Texture2D foamTexture;
    public Texture2D reflectionTexture;

    [System.NonSerialized]
    public static RenderTexture reflectionTexturePRO;

    public Texture2D bumpTexture;
    public Texture2D maintexTexture;
    public Texture2D maintexTexture1;

    [System.NonSerialized]
    public static Texture2D causticsTexture;

    public Color causticsColor;
    public Color specularColor;
    public Color mainColor;

    [System.NonSerialized]
    public static Color staticmainColor;

    public Color underColor;
    public float transparency;
    public Color sunColor;
    public float refractionpower;
    public float specular;
    public float sunpower;
    public float sunhalo;
    public float sunspread;
    public float causticpower;
    public float reflectionpower = .5f;
    public float causticsize = .5f;
    public float foamsize = .5f;
    public float reflectionsize = .5f;
    public float texturesize = 1f;
    public float disturbance = 1f;
    public float strenght;
    public float foamstrenght;
    public float turbulance;
    public float coastalfade;
    public object depthtransparency;
    public float distancefogadjust = .1f;

    private Shader shader;

    private Color savefogcolor;
    private float savefogdensity;
    private float savefogstart;
    private float savefogend;

    private Material saveskybox;

    [System.NonSerialized]
    public static float stepjump = 10f;

    bool status = true;
    float gali = 1;

    Vector3 savescale;

    public int index;
    public int index1;
    public float indexf1;

    [System.NonSerialized]
    public static float posy;
    public int bounce;

    public int sw;

    /// <summary>
    /// Switches to 1 once the first LateUpdate has captured excurrentmaterial, so the capture
    /// happens only once.
    /// </summary>
    public int calledfirsttime = 0;
    #region pathsu
    /// <summary>
    /// Underwater material per watertype, aligned with pathmaterial by index; every entry names the
    /// same asset, so the underwater look does not vary by type.
    /// </summary>
    string[] pathsu = new string[17]{
		"Materials Private/Under/SmartwaterUnderGL2",
		"Materials Private/Under/SmartwaterUnderGL2",
		"Materials Private/Under/SmartwaterUnderGL2",
		"Materials Private/Under/SmartwaterUnderGL2",
		"Materials Private/Under/SmartwaterUnderGL2",
		"Materials Private/Under/SmartwaterUnderGL2",
		"Materials Private/Under/SmartwaterUnderGL2",
		"Materials Private/Under/SmartwaterUnderGL2",
		"Materials Private/Under/SmartwaterUnderGL2",
		"Materials Private/Under/SmartwaterUnderGL2",
		"Materials Private/Under/SmartwaterUnderGL2",
		"Materials Private/Under/SmartwaterUnderGL2",
		"Materials Private/Under/SmartwaterUnderGL2",
		"Materials Private/Under/SmartwaterUnderGL2",
		"Materials Private/Under/SmartwaterUnderGL2",
		"Materials Private/Under/SmartwaterUnderGL2",
		"Materials Private/Under/SmartwaterUnderGL2",
	};

	string[] pathmaterial = new string[17]{
		"Materials Private/Mobile/SmartWaterPlaneMobile01", // 0
		"Materials Private/Mobile/SmartWaterPlaneMobile02",
		"Materials Private/Mobile/SmartWaterGL11-1Pass",
		"Materials Private/Mobile/SmartWaterPlaneMobile03",
		
		"Materials Private/Basic/SmartWaterPlaneBasic3g",
		"Materials Private/Basic/SmartWaterPlaneBasic4g",
		
		"Materials Private/Cartoon/SmartWaterCartoon1",
		
		"Materials Private/Pro/SmartWaterPlanePro1",
		"Materials Private/Pro/SmartWaterPlanePro2",
		"Materials Private/Pro/SmartWaterPlanePro3",
		"Materials Private/Pro/SmartWaterPlanePro4",
		"Materials Private/Pro/SmartWaterPlanePro5",
		"Materials Private/Pro/SmartWaterPlanePro6",
		"Materials Private/Pro/SmartWaterPlanePro7",
		"Materials Private/Pro/SmartWaterPlanePro7",
		"Materials Private/Pro/SmartWaterPlanePro7",
		"Materials Private/Pro/SmartWaterPlanePro7",
	};
	#endregion

	/// <summary>
	/// Copies the inspector camera and light into cam and sun, records the starting local height,
	/// tags the object and loads the materials.
	/// </summary>
	public virtual void Start(){
		cam = mycam;
		sun = mysun;
		myposy = transform.localPosition.y;

		// Unity throws if this tag is missing from the project's tag list.
		gameObject.tag = "SmartWater";

		// Both conditions must hold for watertype to be forced to 0, the first mobile material.
		if (autosetup)
		if (Application.platform == RuntimePlatform.Android)
			watertype = 0;




		InitShaders();

	
	}

	/// <summary>
	/// Loads both material arrays from Resources, then picks currentmaterial and currentshader by
	/// the same rules LateUpdate reapplies each frame.
	/// </summary>
	public virtual void InitShaders(){

		// store material for comparaison later
		storedmaterialwater = new Material[pathmaterial.Length + 1];
		// Both arrays get 18 slots for 17 paths, so the last slot stays null, as does any slot
		// whose path Resources.Load cannot find.
		storedmaterialunder = new Material[pathmaterial.Length + 1];
		for(int i = 0;i<pathmaterial.Length;i++) storedmaterialwater[i] =  (Material) Resources.Load(pathmaterial[i], typeof(Material));
		for(int i = 0;i<pathsu.Length;i++) storedmaterialunder[i] =  (Material) Resources.Load(pathsu[i], typeof(Material));

		if (statusunderwater == true) {	
			
			// Underwater, currentshader is left as it was; only the material is swapped, and only
			// when materialindependant is off.
			if (materialindependant == false)
				currentmaterial = storedmaterialunder[watertype];
			Debug.Log("Material Independant");

			
		}
		else {
			// Independent mode takes the shader from the material the user assigned, so
			// currentmaterial must already be set.
			if (materialindependant == true)   
				currentshader = currentmaterial.shader; // set shader to use 
			
			else {
				currentmaterial = storedmaterialwater[watertype];
				currentshader = currentmaterial.shader; // set shader to use 
			}
		}
	}

	/// <summary>
	/// Runs after every Update of the frame, so the camera and sun positions sent below include
	/// movement made in Update.
	/// </summary>
	public virtual void LateUpdate(){
		// These static copies are shared by all instances; with several water objects, the last
		// one to run wins.
		mycamstatic = mycam;


		// A texture size of 0 is replaced with 1000 before it reaches _TextureSize.
		if (texturesize == 0) texturesize = 1000;
		staticmainColor = mainColor;


				// if first time reload, take the material attached by user
				if (calledfirsttime == 0) {
					// Runs before currentmaterial is replaced below, so it records the material
					// the component held on its first frame.
					excurrentmaterial = currentmaterial;
					calledfirsttime = 1;
				}


				currentshadernonstatic = currentshader;


		// Each frame adds movex/10000 here and again below, 2*movex/10000 in all; movex 1 at 60
		// fps grows movexi by 0.012 per second, so scroll speed follows frame rate.
		movexi=movexi+movex/10000;
		moveyi=moveyi+movey/10000;


		// The frame is Time.time*framesPerSecond wrapped by the array length and truncated; at 10
		// fps, Time.time 1.25 and 8 textures, 12.5 % 8 = 4.5 gives frame 4. A texture that is not
		// a Texture2D becomes null through 'as'.
		index=(int)(Time.time*framesPerSecond % caustics.Length);
		causticsTexture = caustics[index] as Texture2D;


		// Surface textures advance 20 times slower than caustics; wrapping by Length-1 keeps
		// index1+1 in range for the next-texture lookup. At 10 fps, Time.time 5 and 4 textures,
		// 50/20 = 2.5 and 2.5 % 3 = 2.5, giving index1 2.
		index1=(int)(Time.time*framesPerSecond/20 % (mainwater.Length-1));
		maintexTexture = mainwater[index1] as Texture2D;





		movexi=movexi+movex/10000;
		moveyi=moveyi+movey/10000;


		index=(int)(Time.time*framesPerSecond % caustics.Length);
		causticsTexture = caustics[index] as Texture2D;


		index1=(int)(Time.time*framesPerSecond/20 % (mainwater.Length-1));
		maintexTexture = mainwater[index1] as Texture2D;


		// The fractional part of the same counter, from 0 up to 1, is sent as _Mix to blend
		// maintexTexture toward maintexTexture1; in the example above, 0.5 blends textures 2 and 3
		// halfway.
		indexf1=Time.time*framesPerSecond/20 % 1;
		maintexTexture1 = mainwater[index1+1] as Texture2D;








		// posy is static and adds sin(Time.time/4) once per frame, so its swing scales with frame
		// rate: roughly 0 to 480 at 60 fps, since 60*4*(1-cos) peaks at 480.
		if (fixedypos) {posy=posy+Mathf.Sin(Time.time/4);
			// The tilt writes the quaternion's z, then its x component directly, each a sine or
			// cosine of time times 0.0005; the rotation is reread in between, so the second write
			// starts from the first.
			Quaternion rotex = transform.rotation;
			rotex.z=Mathf.Sin(Time.time)*0.0005f;
			transform.rotation = rotex;
			
			rotex = transform.rotation;
			rotex.x=Mathf.Cos(Time.time)*0.0005f;
			transform.rotation = rotex;
		}
		



		// Reloads the material arrays whenever the slot for the current watertype is null.
		if (storedmaterialwater[watertype] == null)
			InitShaders ();





		// updates the water shader with the chosen inputs

		if (statusunderwater == true) {
			// Makes the same choice as InitShaders, repeated each frame so that edits to
			// watertype, materialindependant or statusunderwater take effect at once.
			if (materialindependant == false)
				currentmaterial = storedmaterialunder[watertype];
		}
		else {
			if (materialindependant == true)   
				currentshader = currentmaterial.shader; // set the shader
				
			else {
				currentmaterial = storedmaterialwater[watertype];
				currentshader = storedmaterialwater[watertype].shader; // set shader to use 
			}
		}





		// These paramters should be set in every mode
		currentmaterial.SetTexture("_DepthMap",currentdepthmap);
		// Types 5 and 6 skip this common block; type 7 skips only the texture crossfade, and
		// _ReflectionTex reaches types 0 to 4 and 8. The switch below runs afterwards, so its
		// writes override values set here.
		if( (watertype != 5) && (watertype != 6) ) {
			if (watertype != 7) {

						currentmaterial.SetFloat("_Mix",indexf1);
						currentmaterial.SetTexture("_MainTex",maintexTexture);
						currentmaterial.SetTexture("_MainTex1",maintexTexture1);
						if(watertype < 9) currentmaterial.SetTexture("_ReflectionTex",reflectionTexture);

			}

			currentmaterial.SetTexture("_Caustics",causticsTexture);
			currentmaterial.SetTexture("_Bump",bumpTexture);
			currentmaterial.SetTexture("_Fresnel",fresnelTexture);
			currentmaterial.SetColor("_WaterColor",mainColor);
			// The caustics color is multiplied by the light's color; _SunColor is the light color
			// times 5.
			currentmaterial.SetColor("_CausticsColor",causticsColor*(mysun.color));
			currentmaterial.SetColor("_SunColor",mysun.color*5);
			// Sent inverted: sunspread 0.3 sends 0.7 here, while the switch resends the raw 0.3
			// for types 0, 1, 3 and 6.
			currentmaterial.SetFloat("_SunSpread",1 - sunspread);
			currentmaterial.SetFloat("_Transparency",transparency);
			currentmaterial.SetFloat("_Specular",specular);
			currentmaterial.SetFloat("_MovX",movexi);
			currentmaterial.SetFloat("_MovY",moveyi);
			currentmaterial.SetFloat("_SunHalo",2 - sunhalo);
			currentmaterial.SetFloat("_CausticSize",causticsize);
			currentmaterial.SetFloat("_FoamSize",foamsize);
			currentmaterial.SetFloat("_ReflectionSize",reflectionsize*100);
			currentmaterial.SetFloat("_TextureSize",texturesize);
			
			currentmaterial.SetFloat("_RefractionPower",refractionpower);
			currentmaterial.SetFloat("_ReflectionPower",reflectionpower);
			currentmaterial.SetVector("_SunPosition", mysun.transform.position);
			currentmaterial.SetFloat("_SunPower",sunpower);
			currentmaterial.SetFloat("_Shininess",shininess);
			currentmaterial.SetFloat("_CausticPower",causticpower*2);
			// With framesPerSecond 10 the angle grows 0.005 radians per second, one full cycle in
			// about 1257 seconds; the scroll offsets are added on top.
			currentmaterial.SetFloat("_BendA",Mathf.Cos(Time.time*framesPerSecond/1000*.5f)-.5f+movexi);
			currentmaterial.SetFloat("_BendB",Mathf.Sin(Time.time*framesPerSecond/1000*.5f)+.5f+moveyi);
			
			currentmaterial.SetTexture("_Foam",foamTexture);
			
			currentmaterial.SetFloat("_FoamStrenght",foamstrenght);
			currentmaterial.SetFloat("_DepthFactor",10- depthfactor);
			currentmaterial.SetFloat("_DistanceFogAdjust",distancefogadjust);
			currentmaterial.SetColor("_UnderColor",underColor*4);
			
			currentmaterial.SetFloat("_Disturbance",disturbance/10000231);
			
			currentmaterial.SetFloat("_Turbulance",turbulance);
			currentmaterial.SetVector("_CameraPosition", mycam.transform.position);
			// Divided by 5 here; types 1 and 3 resend the unscaled value.
			currentmaterial.SetFloat("_CoastalFade",coastalfade/5);
			currentmaterial.SetFloat("_SunLight",mysun.intensity);
			currentmaterial.SetFloat("_FoamOnOff",foamonoff);

			currentmaterial.SetFloat("_Flow",flow);
		}



		// only for shaders behaving diffrently
		switch (watertype) {
		// Foam strength goes out at five times the inspector value here and in most types; types
		// 12 to 14 send it unscaled.
		case 0:
						currentmaterial.SetFloat("_FoamStrenght",foamstrenght*5);
						currentmaterial.SetFloat("_SunSpread",sunspread);
			break;
			
	case 1:			
						currentmaterial.SetFloat("_FoamStrenght",foamstrenght*5);
						
						currentmaterial.SetFloat("_SunSpread",sunspread);
						
						currentmaterial.SetFloat("_RefractionPower",refractionpower*.5f);
						currentmaterial.SetFloat("_ReflectionPower",reflectionpower*0.1f);
						currentmaterial.SetFloat("_CoastalFade",coastalfade);

						currentmaterial.SetFloat("_Turbulance",turbulance*.1f);
	break;
	// Uses its own property names and tiling of 500 - causticsize*50 repeats per axis, so
	// causticsize 0.5 gives 475 and causticsize 10 gives 0.
	case 2:
						currentmaterial.SetFloat("_Transparency",transparency);
	
						currentmaterial.SetTexture("_MainTex",maintexTexture);
						currentmaterial.SetTexture("_BumpTex",causticsTexture);
						
						currentmaterial.SetFloat("_Transparency",transparency);
						
						currentmaterial.SetFloat("_Blend",1-causticpower);
						currentmaterial.SetColor("_Color",mainColor*mysun.color);
						currentmaterial.SetColor("_Emission",(causticsColor*mysun.color));
						currentmaterial.SetColor("_SpecColor",specularColor);

						currentmaterial.SetTextureScale("_MainTex",new Vector2(500-(causticsize*50),500-(causticsize*50)));
						currentmaterial.SetTextureScale("_BumpTex",new Vector2(500-(causticsize*50),500-(causticsize*50)));

	break;
	// Types 3, 5 and 12 to 14 also drive waves; wavesspeed is scaled by 5 here, by 0.2 in types 5,
	// 13 and 14, and by 0.02 in type 12.
	case 3:

						currentmaterial.SetFloat("_FoamStrenght",foamstrenght*5);
						currentmaterial.SetFloat("_SunSpread",sunspread);
						currentmaterial.SetFloat("_RefractionPower",refractionpower*.5f);
						currentmaterial.SetFloat("_ReflectionPower",reflectionpower*0.1f);
						currentmaterial.SetFloat("_CoastalFade",coastalfade);
						currentmaterial.SetFloat("_Turbulance",turbulance*.1f);
						
						currentmaterial.SetFloat("_Mix1",mix1*.2f);
						currentmaterial.SetFloat("_Mix2",mix2*.2f);
						currentmaterial.SetFloat("_Mix3",mix3*.3f);
						currentmaterial.SetFloat("_Mix4",mix4*.2f);
						currentmaterial.SetFloat("_MovX",movexi*.2f);
						currentmaterial.SetFloat("_MovY",moveyi*.2f);
						
						currentmaterial.SetFloat("_WavesOnOff",wavesonoff);
						// Each wave type multiplies amplitude by 10 and frequency by 0.05, so
						// wavesfrequency 2 sends 0.1.
						currentmaterial.SetFloat("_WavesAmplitude",wavesamplitude*10);
						currentmaterial.SetFloat("_WavesFrequency",wavesfrequency*.05f);
						currentmaterial.SetFloat("_WavesStepness",wavesstepness);
						
						currentmaterial.SetFloat("_WavesSpeed",wavesspeed*5);
						
						
						
						currentmaterial.SetFloat("_GerstnerIntensity",wavesintensity);

	break;
	// _Distance is 1 / distance: distance 4 sends 0.25, and because this is float division, a
	// distance of 0 sends infinity rather than throwing.
	case 4:
						currentmaterial.SetFloat("_SunPower",sunpower);
						currentmaterial.SetFloat("_FoamStrenght",foamstrenght*5);
						currentmaterial.SetFloat("_SunSpread",1 - sunspread);
	
						currentmaterial.SetFloat("_Gamma",gamma);
						currentmaterial.SetFloat("_GroundPower",groundpower);
						currentmaterial.SetFloat("_Strenght",strenght);
						currentmaterial.SetFloat("_Distance",1 / distance);
						// Mix weights are scaled by 0.2 except the third, which is scaled by 0.3,
						// so mix3 1 sends 0.3.
						currentmaterial.SetFloat("_Mix1",mix1*.2f);
						currentmaterial.SetFloat("_Mix2",mix2*.2f);
						currentmaterial.SetFloat("_Mix3",mix3*.3f);
						currentmaterial.SetFloat("_Mix4",mix4*.2f);

						
	break;	
		// Type 5 skips the common block, so besides _DepthMap only these mix, scroll and wave
		// values are written.
		case 5:

			
						currentmaterial.SetFloat("_Mix1",mix1*.2f);
						currentmaterial.SetFloat("_Mix2",mix2*.2f);
						currentmaterial.SetFloat("_Mix3",mix3*.3f);
						currentmaterial.SetFloat("_Mix4",mix4*.2f);
						currentmaterial.SetFloat("_MovX",movexi*.2f);
						currentmaterial.SetFloat("_MovY",moveyi*.2f);
						
						
						currentmaterial.SetFloat("_WavesOnOff",wavesonoff);
						currentmaterial.SetFloat("_WavesAmplitude",wavesamplitude*10);
						currentmaterial.SetFloat("_WavesFrequency",wavesfrequency*.05f);
						currentmaterial.SetFloat("_WavesStepness",wavesstepness);
						currentmaterial.SetFloat("_WavesSpeed",wavesspeed*.2f);
						currentmaterial.SetFloat("_GerstnerIntensity",wavesintensity);

	break;
	// Type 6 also skips the common block, so besides _DepthMap it gets only sun power, foam,
	// spread and gamma.
	case 6:
						
						currentmaterial.SetFloat("_SunPower",sunpower);
						currentmaterial.SetFloat("_FoamStrenght",foamstrenght*5);
						currentmaterial.SetFloat("_SunSpread",sunspread);
						
						currentmaterial.SetFloat("_Gamma",gamma);

	break;	
	case 7:
						currentmaterial.SetFloat("_SunPower",sunpower);
						currentmaterial.SetFloat("_FoamStrenght",foamstrenght*5);
						currentmaterial.SetFloat("_SunSpread",1 - sunspread);
						
						currentmaterial.SetFloat("_Gamma",gamma);
						currentmaterial.SetFloat("_GroundPower",groundpower);
						currentmaterial.SetFloat("_Strenght",strenght);
						currentmaterial.SetFloat("_Distance",1 / distance);
						
						currentmaterial.SetFloat("_Mix1",mix1*.2f);
						currentmaterial.SetFloat("_Mix2",mix2*.2f);
						currentmaterial.SetFloat("_Mix3",mix3*.3f);
						currentmaterial.SetFloat("_Mix4",mix4*.2f);
	break;
	case 8:							Debug.Log("version 8");
						currentmaterial.SetFloat("_SunPower",sunpower);
						currentmaterial.SetFloat("_FoamStrenght",foamstrenght*5);
						currentmaterial.SetFloat("_SunSpread",1 - sunspread);
						
						currentmaterial.SetFloat("_Gamma",gamma);
						currentmaterial.SetFloat("_GroundPower",groundpower);
						currentmaterial.SetFloat("_Strenght",strenght);
						currentmaterial.SetFloat("_Distance",1 / distance);
						
						currentmaterial.SetFloat("_Mix1",mix1*.2f);
						currentmaterial.SetFloat("_Mix2",mix2*.2f);
						currentmaterial.SetFloat("_Mix3",mix3*.3f);
						currentmaterial.SetFloat("_Mix4",mix4*.2f);
	break;		
	case 9:							
						currentmaterial.SetFloat("_SunPower",sunpower);
						currentmaterial.SetFloat("_FoamStrenght",foamstrenght*5);
						currentmaterial.SetFloat("_SunSpread",1 - sunspread);
						
						currentmaterial.SetFloat("_Gamma",gamma);
						currentmaterial.SetFloat("_GroundPower",groundpower);
						currentmaterial.SetFloat("_Strenght",strenght);
						currentmaterial.SetFloat("_Distance",1 / distance);
						
						currentmaterial.SetFloat("_Mix1",mix1*.2f);
						currentmaterial.SetFloat("_Mix2",mix2*.2f);
						currentmaterial.SetFloat("_Mix3",mix3*.3f);
						currentmaterial.SetFloat("_Mix4",mix4*.2f);

		break;	
	
	case 10:							
						currentmaterial.SetFloat("_SunPower",sunpower);
						currentmaterial.SetFloat("_FoamStrenght",foamstrenght*5);
						currentmaterial.SetFloat("_SunSpread",1 - sunspread);
						
						currentmaterial.SetFloat("_Gamma",gamma);
						currentmaterial.SetFloat("_GroundPower",groundpower);
						currentmaterial.SetFloat("_Strenght",strenght);
						currentmaterial.SetFloat("_Distance",1 / distance);
						
						currentmaterial.SetFloat("_Mix1",mix1*.2f);
						currentmaterial.SetFloat("_Mix2",mix2*.2f);
						currentmaterial.SetFloat("_Mix3",mix3*.3f);
						currentmaterial.SetFloat("_Mix4",mix4*.2f);
	break;
	case 11:
						currentmaterial.SetFloat("_SunPower",sunpower);
						currentmaterial.SetFloat("_FoamStrenght",foamstrenght*5);
						currentmaterial.SetFloat("_SunSpread",1 - sunspread);
						
						currentmaterial.SetFloat("_Gamma",gamma);
						currentmaterial.SetFloat("_GroundPower",groundpower);
						currentmaterial.SetFloat("_Strenght",strenght);
						currentmaterial.SetFloat("_Distance",1 / distance);
						
						currentmaterial.SetFloat("_Mix1",mix1*.2f);
						currentmaterial.SetFloat("_Mix2",mix2*.2f);
						currentmaterial.SetFloat("_Mix3",mix3*.3f);
						currentmaterial.SetFloat("_Mix4",mix4*.2f);
						break;
	// Types 12 to 14 resend _Flow and leave foam strength unscaled; type 12 has the slowest waves,
	// with wavesspeed 1 sending 0.02.
	case 12:
						currentmaterial.SetFloat("_SunPower",sunpower);
						currentmaterial.SetFloat("_FoamStrenght",foamstrenght);
						currentmaterial.SetFloat("_SunSpread",1 - sunspread);
						
						currentmaterial.SetFloat("_Gamma",gamma);
						currentmaterial.SetFloat("_GroundPower",groundpower);
						currentmaterial.SetFloat("_Strenght",strenght);
						currentmaterial.SetFloat("_Flow",flow);
						currentmaterial.SetFloat("_Distance",1 / distance);
						
						currentmaterial.SetFloat("_Mix1",mix1*.2f);
						currentmaterial.SetFloat("_Mix2",mix2*.2f);
						currentmaterial.SetFloat("_Mix3",mix3*.3f);
						currentmaterial.SetFloat("_Mix4",mix4*.2f);
						
						
						currentmaterial.SetFloat("_MovX",movexi*.2f);
						currentmaterial.SetFloat("_MovY",moveyi*.2f);
						
						
						currentmaterial.SetFloat("_WavesOnOff",wavesonoff);
						currentmaterial.SetFloat("_WavesAmplitude",wavesamplitude*10);
						currentmaterial.SetFloat("_WavesFrequency",wavesfrequency*.05f);
						currentmaterial.SetFloat("_WavesStepness",wavesstepness);
						currentmaterial.SetFloat("_WavesSpeed",wavesspeed*.02f);
						currentmaterial.SetFloat("_GerstnerIntensity",wavesintensity);
						break;
	case 13:
						currentmaterial.SetFloat("_SunPower",sunpower);
						currentmaterial.SetFloat("_FoamStrenght",foamstrenght);
						currentmaterial.SetFloat("_SunSpread",1 - sunspread);
						
						currentmaterial.SetFloat("_Gamma",gamma);
						currentmaterial.SetFloat("_GroundPower",groundpower);
						currentmaterial.SetFloat("_Strenght",strenght);
						currentmaterial.SetFloat("_Flow",flow);
						currentmaterial.SetFloat("_Distance",1 / distance);
						
						currentmaterial.SetFloat("_Mix1",mix1*.2f);
						currentmaterial.SetFloat("_Mix2",mix2*.2f);
						currentmaterial.SetFloat("_Mix3",mix3*.3f);
						currentmaterial.SetFloat("_Mix4",mix4*.2f);
						
						
						currentmaterial.SetFloat("_MovX",movexi*.2f);
						currentmaterial.SetFloat("_MovY",moveyi*.2f);
						
						
						currentmaterial.SetFloat("_WavesOnOff",wavesonoff);
						currentmaterial.SetFloat("_WavesAmplitude",wavesamplitude*10);
						currentmaterial.SetFloat("_WavesFrequency",wavesfrequency*.05f);
						currentmaterial.SetFloat("_WavesStepness",wavesstepness);
						currentmaterial.SetFloat("_WavesSpeed",wavesspeed*.2f);
						currentmaterial.SetFloat("_GerstnerIntensity",wavesintensity);
						break;
		case 14:						
						currentmaterial.SetFloat("_SunPower",sunpower);
						currentmaterial.SetFloat("_FoamStrenght",foamstrenght);
						currentmaterial.SetFloat("_SunSpread",1 - sunspread);
						
						currentmaterial.SetFloat("_Gamma",gamma);
						currentmaterial.SetFloat("_GroundPower",groundpower);
						currentmaterial.SetFloat("_Strenght",strenght);
						currentmaterial.SetFloat("_Flow",flow);
						currentmaterial.SetFloat("_Distance",1 / distance);
						
						currentmaterial.SetFloat("_Mix1",mix1*.2f);
						currentmaterial.SetFloat("_Mix2",mix2*.2f);
						currentmaterial.SetFloat("_Mix3",mix3*.3f);
						currentmaterial.SetFloat("_Mix4",mix4*.2f);
						
						
						currentmaterial.SetFloat("_MovX",movexi*.2f);
						currentmaterial.SetFloat("_MovY",moveyi*.2f);
						
						
						currentmaterial.SetFloat("_WavesOnOff",wavesonoff);
						currentmaterial.SetFloat("_WavesAmplitude",wavesamplitude*10);
						currentmaterial.SetFloat("_WavesFrequency",wavesfrequency*.05f);
						currentmaterial.SetFloat("_WavesStepness",wavesstepness);
						currentmaterial.SetFloat("_WavesSpeed",wavesspeed*.2f);
						currentmaterial.SetFloat("_GerstnerIntensity",wavesintensity);
		break;	

			}
			
	
				// Play mode assigns through renderer.material and edit mode through
				// renderer.sharedMaterial, the accessor Unity expects outside play mode.
				if (Application.isPlaying)
					renderer.material = currentmaterial;
				else renderer.sharedMaterial = currentmaterial;
	}

	public virtual void OnDestroy(){
	}

	/// <summary>
	/// Ignores every argument and returns the DepthMap field as it stands.
	/// </summary>
	public virtual Texture2D GenerateDepthMap(string path,string layer,int sizemap,float move){
		return DepthMap;
	}

	public virtual void OnGUI(){
	}
}
