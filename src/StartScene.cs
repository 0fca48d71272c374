/*
 * Runs the title screen. Start restores music, sound and unlock progress from PlayerPrefs into
 * Global and shows the matching icons. OnEnable fetches the ad configuration once, and Update
 * raycasts mouse clicks onto named buttons that UpdateRegularFlow handles. The config coroutine
 * tries one address and falls back to a second when the first returns empty text. It parses the
 * text into Global's ad settings, creates the banner and interstitial, and sets
 * isConfigurationReaded so later enables only show the banner. Once ShowOnExit sets Global.isExit,
 * every button is blocked.
 */
using UnityEngine;
using System.IO;
using System.Collections;
using DG.Tweening;
using UnityEngine.Advertisements;
public class StartScene : MonoBehaviour {
	public GoogleAnalyticsV3 googleAnalytics;
	public TextMesh tmPlay;
	public TextMesh tmExit;
	public Transform btnPlay;
	public Transform btnExit;
	public Transform btnSound;
	public Transform btnMusic;
    public Texture2D textureSoundOn;
    public Texture2D textureSoundOff;
    public Texture2D textureMusicOn;
    public Texture2D textureMusicOff;
    public string[] strLang;
	private Vector3 scale;
	private bool isExitReqested = false;
	/// <summary>
	/// The rotation is 25 degrees times the given factor, and the scale goes to the given value.
	/// Yoyo looping swings back and forth for 10000 loops.
	/// </summary>
	void RunBreathSequence(Transform t,float rotation,float scale, float duration)
	{
		DG.Tweening.Sequence clip = DOTween.Sequence();
		
		clip.Append(t.DORotate(new Vector3(0, 0, 25f*rotation), duration, RotateMode.Fast));
		clip.Join(t.DOScale(new Vector3(scale, scale, 0.0f) , duration));
		clip.SetLoops(10000, LoopType.Yoyo);
	}
	/// <summary>
	/// The names are checked one after another without else, but a hit has only one name, so at
	/// most one branch runs.
	/// </summary>
	void UpdateRegularFlow (RaycastHit hit) {
		if (hit.transform.name == "backPlay") 
		{
			if (Global.getInstace.isExit == false)
			{
				Quaternion rotation = Quaternion.AngleAxis (360, Vector3.up);				
				hit.transform.rotation = Quaternion.Slerp (transform.rotation, rotation, 360);
				Application.LoadLevel("NewLevels");
			}
		}
		if (hit.transform.name == "backExit") 
		{
			if (Global.getInstace.isExit == false)
			{
				ShowOnExit();
			}				
		}
		if (hit.transform.name == "backMusic") 
		{
			if (Global.getInstace.isExit == false)
			{
				// The music toggle is saved as 1 or 0 under "Music", the key Start reads with
				// default 1. It then swaps the icon and starts or stops the Game Music source.
				Global.getInstace.isMusicOn = !Global.getInstace.isMusicOn;
				if (Global.getInstace.isMusicOn == true)
				{				
					PlayerPrefs.SetInt("Music", 1);				
				}
				else
				{				
					PlayerPrefs.SetInt("Music", 0);				
				}
				if (Global.getInstace.isMusicOn == true)
				{
        			GameObject go = GameObject.Find("MusicPicture");
        			go.GetComponent<Renderer>().material.mainTexture = textureMusicOn;
					AudioSource sound = GameObject.Find("Game Music").GetComponent<AudioSource>();
					// Play is skipped when the track is already playing, because calling it again
					// would restart the track from the beginning.
					if(sound.isPlaying == false)
					{
						GameObject.Find("Game Music").GetComponent<AudioSource>().Play();
					}				
				}
				else
				{
        			GameObject go = GameObject.Find("MusicPicture");
        			go.GetComponent<Renderer>().material.mainTexture = textureMusicOff;
					GameObject.Find("Game Music").GetComponent<AudioSource>().Stop();
				}
			}	
		}	
		if (hit.transform.name == "backSound") 
		{
			if (Global.getInstace.isExit == false)
			{
				// Only the flag, the icon and the saved "Sound" key change here. No audio source
				// is touched.
				Global.getInstace.isSoundOn =  !Global.getInstace.isSoundOn;
				if (Global.getInstace.isSoundOn == true)
				{
        			GameObject go = GameObject.Find("SoundPicture");
        			go.GetComponent<Renderer>().material.mainTexture = textureSoundOn;				
				}
				else
				{
        			GameObject go = GameObject.Find("SoundPicture");
        			go.GetComponent<Renderer>().material.mainTexture = textureSoundOff;	
				}
				if (Global.getInstace.isSoundOn == true)
				{				
					PlayerPrefs.SetInt("Sound", 1);				
				}
				else
				{				
					PlayerPrefs.SetInt("Sound", 0);				
				}
			}		
		}
		if (hit.transform.name == "backHelp") 
		{
			if (Global.getInstace.isExit == false)
			{
				
					Application.LoadLevel("Animation");
			}
				
		}
	}
	void Update () {
		if (Input.GetMouseButtonDown(0)) 
		{
			RaycastHit hit;			
			// This needs a Camera on this GameObject and 3D colliders on the buttons.
			if (Physics.Raycast (GetComponent<Camera>().ScreenPointToRay(Input.mousePosition), out hit)) 
			{
				UpdateRegularFlow(hit);
			}
		}
		// A release counts only after this script has seen the press, so a key already held when
		// the scene started does not open the exit flow.
		if (Input.GetKeyDown(KeyCode.Escape))
		{			
				isExitReqested = true;
		}
		if (Input.GetKeyUp(KeyCode.Escape) && isExitReqested)
		{       
			ShowOnExit();
		}
	}
	void ShowOnExit()
	{
		// isExit stays set until Start clears it on the next load of this scene.
		Global.getInstace.isExit = true;
		Global.getInstace.ShowAdmobInterstital();	
	}
	void Start () {
		     Advertisement.Initialize("UNITY_ADS_GAME_ID", false);
		// isOpen lets this block run once. It records the interstitial time, logs an analytics
		// event when a tracker is assigned, and loads an interstitial.
		if (Global.getInstace.isOpen)
		{
			Global.getInstace.isOpen = false;
			Global.getInstace.InterstitialLastTime  = System.DateTime.UtcNow;
			if (googleAnalytics != null)
			{
				googleAnalytics.LogEvent(new EventHitBuilder()
				                         .SetEventCategory("Market")
				                         .SetEventAction("Other Markets"));
			}	
			Global.getInstace.CreateAndLoadInterstitial();
		}
		// The default of 1 means a fresh install starts with one level unlocked.
		Global.getInstace.LastUnlockLevel = PlayerPrefs.GetInt("LastUnlockLevel", 1);
		if (PlayerPrefs.GetInt("Music", 1) == 1)
		{
			Global.getInstace.isMusicOn = true;
		}
		else
		{
			Global.getInstace.isMusicOn = false;
		}
		if (Global.getInstace.isMusicOn == true)
		{
        	GameObject go = GameObject.Find("MusicPicture");
        	go.GetComponent<Renderer>().material.mainTexture = textureMusicOn;
			AudioSource sound = GameObject.Find("Game Music").GetComponent<AudioSource>();
			if(sound.isPlaying == false)
			{
				GameObject.Find("Game Music").GetComponent<AudioSource>().Play();
			}				
		}
		else
		{
        	GameObject go = GameObject.Find("MusicPicture");
        	go.GetComponent<Renderer>().material.mainTexture = textureMusicOff;
			GameObject.Find("Game Music").GetComponent<AudioSource>().Stop();
		}
		if (PlayerPrefs.GetInt("Sound", 1) == 1)
		{
			Global.getInstace.isSoundOn = true;
		}
		else
		{
			Global.getInstace.isSoundOn = false;
		}
		if (Global.getInstace.isSoundOn == true)
		{
        	GameObject go = GameObject.Find("SoundPicture");
        	go.GetComponent<Renderer>().material.mainTexture = textureSoundOn;				
		}
		else
		{
        	GameObject go = GameObject.Find("SoundPicture");
        	go.GetComponent<Renderer>().material.mainTexture = textureSoundOff;	
		}
        // Find returns only active objects, so both buttons must be active in the scene when Start
        // runs.
        GameObject backMore = GameObject.Find("buttonMore");
        backMore.SetActive(false);        
        GameObject backRate = GameObject.Find("buttonRate");
        backRate.SetActive(false);
		Global.getInstace.isExit = false;
		// The Rate Us prompt after level 10 is offered until a "RateUs" key has been saved.
		if (PlayerPrefs.HasKey("RateUs"))
			Global.getInstace.isShowRateUsAfterLevel10 = false;
		else
			Global.getInstace.isShowRateUsAfterLevel10 = true;

	}
	/// <summary>
	/// A missing key gives an empty string, which fails TryParse and falls back to the defaults:
	/// 100 for AdMob and 0 for the other three networks. BannerAdmob simply becomes empty.
	/// </summary>
	void ParseConfig(StringReader sr)
	{
		iniParser ini = new iniParser (sr);
		Global.getInstace.BannerAdmob = ini.Get ("BANNER_ADMOB");
		if (!int.TryParse (ini.Get ("ITERSTITIAL_ADMOB"), out Global.getInstace.InterstitialAdmob))
						Global.getInstace.InterstitialAdmob = 100;
		if (!int.TryParse (ini.Get ("ITERSTITIAL_STARTAPP"), out Global.getInstace.InterstitialStartApp))
						Global.getInstace.InterstitialStartApp = 0;
		if (!int.TryParse (ini.Get ("ITERSTITIAL_CHARTBOOST"), out Global.getInstace.InterstitialChartBoost))
						Global.getInstace.InterstitialChartBoost = 0;
		if (!int.TryParse (ini.Get ("ITERSTITIAL_UNITY"), out Global.getInstace.InterstitialUnity))
						Global.getInstace.InterstitialUnity = 0;
	}

	IEnumerator ReadConfigFile() 
	{
		// This default is set before the download, so it stays in place if neither address returns
		// text.
		Global.getInstace.InterstitialAdmob = 100;
		// Start a download of the given URL
		var www = new WWW("http://config.example/AdConfig/UnitySokoban.ini");
		
		// Wait for download to complete
		yield return www;
		
		// Empty text from the first address triggers the second. If that one is empty too, no
		// config is stored and the defaults remain.
		if (www.text.Length != 0)
		{
			Global.getInstace.ConfigData = www.text;
			StringReader sr=new StringReader(www.text);
			ParseConfig(sr);
		}
		else
		{
			www = new WWW("https://files.example/ad/UnitySokoban.ini");
			
			// Wait for download to complete
			yield return www;
			
			if (www.text.Length != 0)
			{
				Global.getInstace.ConfigData = www.text;
				StringReader sr=new StringReader(www.text);
				ParseConfig(sr);
			}
		}
		// Ads are created whether or not a file was parsed. The flag makes later OnEnable calls
		// skip the download.
		Global.getInstace.CreateBanner();
		Global.getInstace.CreateInterstitial();
		Global.getInstace.isConfigurationReaded = true;
	}
	
	void OnEnable()
	{
		if (Global.getInstace.isConfigurationReaded == false)
			StartCoroutine(ReadConfigFile());
		else		
			Global.getInstace.ShowBanner();
	}
}
