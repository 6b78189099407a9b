/*
 * Runs the main menu: each frame Update reads Escape and raw touches to change menu state and grow
 * pressed buttons, and OnGUI draws whichever screen that state selects and acts on button clicks.
 * The booleans mainSceen, QuitMenu, levelSelectBool and helpbool are shared by both methods and
 * decide which screen is shown. The sound setting is stored in the PlayerPrefs key "SoundOff" and
 * applied at startup. An ads manager shows a banner and, once per app run, an interstitial. While
 * the quit dialog is open, the game music is muted and an ad button pulses in size.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {

	/// <summary>
	/// Seconds of real time between frames in which the quit dialog was open, measured apart from
	/// Time.timeScale.
	/// </summary>
	public static float deltaTime;
	private static float _lastframetime;
	/// <summary>
	/// Sums deltaTime until it passes 0.5 s, which sets the pulse rate of the ad button.
	/// </summary>
	private float adder;
	public  bool mainSceen = true;
	public  bool soundBool = true ;
	/// <summary>
	/// Static, so it keeps its value across scene loads; Start clears it after the first
	/// interstitial.
	/// </summary>
	public static bool showInterstitial = true;
		public Texture2D quitTexture ;
		public Texture2D helpTexture ;
	 public GameObject BgMusic;
	public GUIStyle play;
	public GUIStyle nextBtn;
	public GUIStyle backBtn;
	public GUIStyle rateUs;
	public GUIStyle sound;
	public GUIStyle moreGames;
	public GUIStyle share;
	public GUIStyle levelSelcetion;
	public GUIStyle level1Unlocked;
	public GUIStyle levelLocked;
	public bool bikeSelectionBool ;

	public Texture2D QuitMenuTexture ;
	public GUIStyle YesBtn;
	public GUIStyle NoBtn;
	/// <summary>
	/// True while the quit dialog is open; Update switches it and OnGUI draws the dialog from it.
	/// </summary>
	private bool QuitMenu;
	public Texture2D Title;
	private int  levelNo;
	private bool  levelSelectBool;
	public GUIStyle help;
	private Rect playBtn ;
	private Rect MoreBtn;
	private Rect SoundBtn;
	private Rect shareBtn;
	private Rect YesRec;
	private Rect NoRec;
	private Rect helpBtn;
	private Rect levelSelectBtn;
	private Rect level1 ;
	private Rect level2;
	private Rect level3;
	private Rect shopBtn;
	private Rect rateusBtn;
	private Rect nextRect,backRect;
	private bool helpbool;
	private Rect helpScreenRect;
	private AdsManager manager;
	private Rect pauseaddbuttonRect;
	private Rect smallerRect;
	private Rect biggerRect;
	public Texture2D pauseaddtexture;
	public GUIStyle pauseaddbutton;
	private Rect addtextureRect;
	bool invoking;
	/// <summary>
	/// Picks the size reset1 uses next; it flips on every call.
	/// </summary>
	bool resize;
	/// <summary>
	/// Set on each OnGUI pass while the dialog is open and cleared by Update once it closes; it
	/// gates the ad strip's touch link.
	/// </summary>
	private bool showPauseAd;
	private bool ispaused;
	
	
	void Start()
	{
		Time.timeScale = 1 ;
		// Height is 67/200 of the width, so the button keeps its texture's shape on any screen.
		pauseaddbuttonRect = new Rect(Screen.width*0.72f,Screen.height*0.016f,Screen.width*0.12f,Screen.width*0.12f*67f/200f);
		biggerRect = new Rect(Screen.width*0.71f,Screen.height*0.008f,Screen.width*0.14f,Screen.width*0.14f*67f/200f);
		smallerRect = new Rect(Screen.width*0.72f,Screen.height*0.016f,Screen.width*0.12f,Screen.width*0.12f*67f/200f);
		// Centred strip at the top with a 0.125 margin each side; on a 1280-wide screen it is 960
		// by 75 pixels (960*80/1024).
		addtextureRect = new Rect(Screen.width*0.125f,0,Screen.width*0.75f,Screen.width*0.75f*80f/1024f);
	
		manager = AdsManager.SharedObject();
		manager.ShowBanner();
		// Only the first Start in a run shows the interstitial, because the static flag stays
		// false after later scene loads.
		if(showInterstitial)
		{
			manager.ShowAdmobInterstitial();
			showInterstitial = false;
		}
		
		// A missing key reads as 0, so sound starts on by default; 1 means the player switched it
		// off.
		if(PlayerPrefs.GetInt("SoundOff")==0)
		{
			soundBool = true;
			sound.normal.background=Resources.Load("bt_sound") as Texture2D;
			BgMusic.audio.Play();
			AudioListener.volume = 1;
		}
		else 
		{
			soundBool = false;
			AudioListener.volume = 0;
			BgMusic.audio.Pause();
			sound.normal.background=Resources.Load("bt_soundoff") as Texture2D;
		}
		bikeSelectionBool = false;
		helpScreenRect = new Rect(0,0,Screen.width,Screen.height);
		levelSelectBool = false;
		QuitMenu = false;
		helpbool = false ;
	}
	/// <summary>
	/// Each call swaps the ad button between the smaller and bigger rects, so calls every half
	/// second make it pulse; the bigger rect sits 0.01 left and 0.008 up, so it grows around the
	/// same spot.
	/// </summary>
	void reset1 () 
	{
		if(resize==true)
		{
			pauseaddbuttonRect = biggerRect;
			resize = false;
		}
		else
		{
			pauseaddbuttonRect = smallerRect;
			resize = true;
		}
	}
	/// <summary>
	/// Runs before Start and sets every button rect as a fraction of the screen; on a 1280-wide
	/// screen playBtn is 281.6 wide and 87.04 tall (281.6*85/275).
	/// </summary>
	void Awake () {
		showPauseAd = false;
		ispaused = false;
		mainSceen = true;
		if(PlayerPrefs.GetInt("SoundOff") == 0)
		{
			soundBool = true ;
			sound.normal.background = Resources.Load("bt_sound") as Texture2D ;
			BgMusic.audio.Play();
			AudioListener.volume = 1 ;

		}
		else
		{
			soundBool = false ;
			BgMusic.audio.Pause();
			AudioListener.volume = 0 ;
			sound.normal.background = Resources.Load("bt_soundoff") as Texture2D ;
		}
		helpScreenRect = new Rect(0f,0f,Screen.width,Screen.height);
		playBtn = new Rect(Screen.width * 0.78f,Screen.height*0.7f,Screen.width*0.22f,Screen.width*0.22f*85f/275f);
		shareBtn = new Rect(Screen.width * 0.85f ,Screen.height *0.46f,Screen.width*0.15f,Screen.width*0.15f*64.0f/209f);
		rateusBtn = new Rect(Screen.width *0.81f ,Screen.height *0.58f,Screen.width*0.2f,Screen.width*0.2f*64.0f/253f);
		MoreBtn = new Rect(Screen.width * 0 ,Screen.height *0.7f,Screen.width*0.24f,Screen.width*0.24f*64.0f/335f);
		SoundBtn = new Rect(Screen.width * 0.0f ,Screen.height *0.58f,Screen.width*0.2f,Screen.width*0.2f*64.0f/281f);
		helpBtn = new Rect(Screen.width * 0.0f ,Screen.height *0.46f,Screen.width*0.15f,Screen.width*0.15f*64.0f/194f);
		YesRec = new Rect(Screen.width * 0.27f,Screen.height *0.52f,Screen.width*0.2f,Screen.width*0.2f*75f/275f);
		NoRec =new Rect(Screen.width * 0.53f,Screen.height *0.52f,Screen.width*0.2f,Screen.width*0.2f*75f/275f);
		level1 = new Rect(Screen.width * 0.25f,Screen.height *0.49f,Screen.width*0.1f,Screen.width*0.1f);
		level2 =new Rect(Screen.width * 0.45f,Screen.height *0.49f,Screen.width*0.1f,Screen.width*0.1f);
		level3 = new Rect(Screen.width * 0.65f,Screen.height *0.49f,Screen.width*0.1f,Screen.width*0.1f);
		levelSelectBtn = new Rect(Screen.width * 0.07f,Screen.height *0.2f,Screen.width*0.22f,Screen.width*0.22f*90.0f/300f);
	}
	
	
	void Update()
	{
		// Escape opens or closes the dialog only when no other overlay is up; while help or level
		// select is open, the checks below close that overlay instead, and the same press cannot
		// also open the dialog.
		if(Input.GetKeyDown(KeyCode.Escape) && !levelSelectBool && !helpbool)
		{
			QuitMenu = !QuitMenu;
		}
		if(QuitMenu)
		{
			// Uses realtimeSinceStartup, so the pulse keeps running even if timeScale is 0;
			// _lastframetime only moves while the dialog is open.
			deltaTime = Time.realtimeSinceStartup - _lastframetime;
			_lastframetime = Time.realtimeSinceStartup;
			
			adder += deltaTime;
			if(adder>0.5f)
			{Invoke("reset1",0);adder=0;}
					
			
			// Mutes only when sound is enabled; if the player turned sound off, volume is already
			// 0.
			if(PlayerPrefs.GetInt("SoundOff") == 0)
			{
				AudioListener.volume = 0 ;
			}
		}
		if(!QuitMenu)
		{
			// Turns the volume back up only when the saved setting is on, so closing the dialog
			// never unmutes a player who chose silence.
			if(PlayerPrefs.GetInt("SoundOff") == 0)
			{
				AudioListener.volume = 1 ;
			}
			ispaused = false;
			showPauseAd = false;
		}
		if(Input.GetKeyDown(KeyCode.Escape) && levelSelectBool && !helpbool)
		{
			levelSelectBool = false;
			mainSceen = true;
		}
		
		if(Input.GetKeyDown(KeyCode.Escape) && !levelSelectBool && helpbool)
		{
			helpbool = false;
			mainSceen = true;
		}
		
		foreach (Touch touch in Input.touches) 
		{
			if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
			{
				// Touch y counts up from the bottom and GUI y counts down from the top, so y is
				// flipped before the rects are tested.
				Vector2 touchpoint  = new Vector2(touch.position.x,Screen.height-touch.position.y);
				
				
				// The help rect covers the whole screen, so any touch closes the help image.
				if(helpScreenRect.Contains(touchpoint) && helpbool)
				{
					helpbool = false ;
				}
				
				// A held touch swaps each button for a slightly larger, slightly shifted rect as
				// press feedback; buttons the finger is not over go back to their normal size.
				if(playBtn.Contains(touchpoint))
				{
					playBtn = new Rect(Screen.width * 0.77f,Screen.height*0.69f,Screen.width*0.24f,Screen.width*0.24f*85f/275f);
				}
				else
				{
					playBtn = new Rect(Screen.width * 0.78f,Screen.height*0.7f,Screen.width*0.22f,Screen.width*0.22f*85f/275f);
				}
				
				if(MoreBtn.Contains(touchpoint))
				{
					MoreBtn = new Rect(Screen.width * 0 ,Screen.height *0.69f,Screen.width*0.26f,Screen.width*0.26f*64.0f/335f);
				}
				else
				{
					MoreBtn = new Rect(Screen.width * 0 ,Screen.height *0.7f,Screen.width*0.24f,Screen.width*0.24f*64.0f/335f);
				}
				
				if(shareBtn.Contains(touchpoint))
				{
					shareBtn = new Rect(Screen.width * 0.84f,Screen.height *0.45f,Screen.width*0.17f,Screen.width*0.17f*64.0f/209f);
				}
				else
				{
					shareBtn = new Rect(Screen.width * 0.85f ,Screen.height *0.46f,Screen.width*0.15f,Screen.width*0.15f*64.0f/209f);
				}
				
				if(SoundBtn.Contains(touchpoint))
				{
					SoundBtn = new Rect(Screen.width * 0.0f,Screen.height *0.57f,Screen.width*0.22f,Screen.width*0.22f*64.0f/281f);
				}
				else
				{
					SoundBtn = new Rect(Screen.width * 0.0f ,Screen.height *0.58f,Screen.width*0.2f,Screen.width*0.2f*64.0f/281f);
				}
				
				if(YesRec.Contains(touchpoint))
				{
					YesRec = new Rect(Screen.width * 0.26f,Screen.height *0.51f,Screen.width*0.22f,Screen.width*0.22f*75f/275f);
				}
				else
				{
					YesRec = new Rect(Screen.width * 0.27f,Screen.height *0.52f,Screen.width*0.2f,Screen.width*0.2f*75f/275f);
				}
				
				if(NoRec.Contains(touchpoint))
				{
					NoRec = new Rect(Screen.width * 0.52f,Screen.height *0.51f,Screen.width*0.22f,Screen.width*0.22f*75f/275f);
				}
				else
				{
					NoRec =new Rect(Screen.width * 0.53f,Screen.height *0.52f,Screen.width*0.2f,Screen.width*0.2f*75f/275f);
				}
				
				
				if(rateusBtn.Contains(touchpoint))
				{
					rateusBtn = new Rect(Screen.width *0.8f ,Screen.height *0.57f,Screen.width*0.22f,Screen.width*0.22f*64.0f/253f);
				}
				else
				{
					rateusBtn = new Rect(Screen.width *0.81f ,Screen.height *0.58f,Screen.width*0.2f,Screen.width*0.2f*64.0f/253f);
				}
				if(helpBtn.Contains(touchpoint))
				{
					helpBtn = new Rect(Screen.width * 0.0f ,Screen.height *0.45f,Screen.width*0.17f,Screen.width*0.17f*64.0f/194f);
				}
				else
				{
					helpBtn = new Rect(Screen.width * 0.0f ,Screen.height *0.46f,Screen.width*0.15f,Screen.width*0.15f*64.0f/194f);
				}
				// Only while the quit dialog shows the ad strip, and once per touch, when it begins.
				if(addtextureRect.Contains(touchpoint) && showPauseAd && touch.phase == TouchPhase.Began)
				{
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplegames.bikeracing");
				}
			}
			else
			{
				// When a touch ends or is cancelled, every button, including the level and dialog
				// buttons, goes back to its rest size.
				YesRec = new Rect(Screen.width * 0.27f,Screen.height *0.52f,Screen.width*0.2f,Screen.width*0.2f*75f/275f);
				NoRec =new Rect(Screen.width * 0.53f,Screen.height *0.52f,Screen.width*0.2f,Screen.width*0.2f*75f/275f);
				level3 = new Rect(Screen.width * 0.65f,Screen.height *0.49f,Screen.width*0.1f,Screen.width*0.1f);
				level2 =new Rect(Screen.width * 0.45f,Screen.height *0.49f,Screen.width*0.1f,Screen.width*0.1f);
				level1 = new Rect(Screen.width * 0.25f,Screen.height *0.49f,Screen.width*0.1f,Screen.width*0.1f);
				playBtn = new Rect(Screen.width * 0.78f,Screen.height*0.7f,Screen.width*0.22f,Screen.width*0.22f*85f/275f);
				shareBtn = new Rect(Screen.width * 0.85f ,Screen.height *0.46f,Screen.width*0.15f,Screen.width*0.15f*64.0f/209f);
				rateusBtn = new Rect(Screen.width *0.81f ,Screen.height *0.58f,Screen.width*0.2f,Screen.width*0.2f*64.0f/253f);
				MoreBtn = new Rect(Screen.width * 0 ,Screen.height *0.7f,Screen.width*0.24f,Screen.width*0.24f*64.0f/335f);
				SoundBtn = new Rect(Screen.width * 0.0f ,Screen.height *0.58f,Screen.width*0.2f,Screen.width*0.2f*64.0f/281f);
				helpBtn = new Rect(Screen.width * 0.0f ,Screen.height *0.46f,Screen.width*0.15f,Screen.width*0.15f*64.0f/194f);
			}
		}
		
	}
	 
	void OnGUI()
	{
		// Main buttons only respond when no overlay is up, so taps cannot pass through the help
		// image or the dialog.
		if(mainSceen && !QuitMenu && !levelSelectBool && !helpbool)
		{
			GUI.DrawTexture(new Rect(Screen.width*0.04f,Screen.height*0.04f,Screen.width*0.4f,Screen.width*0.4f*239f/453f),Title);//title
			
			if(GUI.Button(playBtn,"",play))
			{
				// Shows a large spinner while the next scene loads.
				Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
				Handheld.StartActivityIndicator();
				Application.LoadLevel("bikeSelectLevel 2");
				manager.HideBanner();
				manager.HideAdmobInterstitial();
			}
			
			if(GUI.Button(rateusBtn,"",rateUs))
			{
				Application.OpenURL("market://details?id=com.examplegames.bikeracing");
			}
			
			if(GUI.Button(MoreBtn,"",moreGames))
			{
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games+Studio");
			}
			
			if(GUI.Button(helpBtn,"",help))
			{
				helpbool = true ;
				manager.HideBanner();
			}
			
			if(GUI.Button(SoundBtn,"",sound))
			{
				// Each press flips the sound state and saves it at once, so the choice holds on
				// the next launch.
				if(soundBool)
				{
					soundBool = false;
					BgMusic.audio.Pause();
					sound.normal.background = Resources.Load("bt_soundoff") as Texture2D ;
					PlayerPrefs.SetInt("SoundOff",1);
					AudioListener.volume = 0 ;
				}
				else
				{
					soundBool = true ;
					BgMusic.audio.Play();
					sound.normal.background = Resources.Load("bt_sound") as Texture2D ;
					PlayerPrefs.SetInt("SoundOff",0);
					AudioListener.volume = 1 ;
				}
			}
			
			if(GUI.Button(shareBtn,"",share))
			{
				SocialNetworks.ShareURL("Real Bike Attack Race","https://play.google.com/store/apps/details?id=com.examplegames.bikeracing");
			}
			
			
		}
		
			
			
			if(helpbool)
			{
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),helpTexture);
			}
			
			if(QuitMenu)
			{
				// These are set again on every GUI pass while the dialog is open, keeping the ad
				// strip link active.
				ispaused = true;
				showPauseAd = true;
				
				GUI.DrawTexture(addtextureRect,pauseaddtexture);
				
				// The button only draws the pulsing image; a click does nothing.
				if(GUI.Button(pauseaddbuttonRect,"",pauseaddbutton)){}
				
				// Centres the dialog: x is (W-0.7W)/2 = 0.15W, and the height keeps the texture's
				// 452/1020 ratio.
				GUI.DrawTexture(new Rect((Screen.width - Screen.width*0.7f)/2.0f,(Screen.height - Screen.width*0.7f*452.0f/1020.0f)/2.0f,Screen.width*0.7f,Screen.width*0.7f*452.0f/1020.0f),QuitMenuTexture);
				if(PlayerPrefs.GetInt("SoundOff") == 0)
				{
				 	AudioListener.volume = 0 ;
				}
				if(GUI.Button(YesRec,"",YesBtn))
				{ 
					// Sets KnockOutLevel to 1, the same key ObjectController reads to hide bikes,
					// before quitting.
					PlayerPrefs.SetInt("KnockOutLevel",1);
					Application.Quit();
				}
				if(GUI.Button(NoRec,"",NoBtn))
				{
					// Restores volume only if sound is on, then clears every dialog flag so the
					// main buttons respond again.
					if(PlayerPrefs.GetInt("SoundOff") == 0)
					{
				 		AudioListener.volume = 1 ;
					}
					QuitMenu = false;
					mainSceen = true;
					ispaused = false;
					showPauseAd = false;
				}
			}
		
	}

	
	
	
}
