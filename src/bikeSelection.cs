/*
 * Drives a bike-selection screen and a follow-up game-mode panel, using Unity's immediate-mode GUI
 * together with raw touch input. Start reads the saved cash and sound setting and lays out every
 * rectangle as a fraction of the screen size. Update eases this object toward the bike picked by
 * bikeCount, looks up that bike's price and lock state, slides the mode cards and reacts to
 * touches. OnGUI draws either the bike screen or the mode panel, depending on GameMode. A purchase
 * writes an unlock flag and the reduced cash to PlayerPrefs; choosing a mode stores the bike's
 * texture names and mode keys there before loading the matching scene.
 */
using UnityEngine;

public class bikeSelection : MonoBehaviour {
	
	public Texture2D accelerationtexture;
	public Texture2D transparent;
	public GUIStyle labels;
	public GUIStyle buyLock;
 	
	
	/// <summary>
	/// Scene objects for the ten bikes. bikeCount 1 to 10 picks which one this object moves toward
	/// and whose child renderers are read when a mode is chosen.
	/// </summary>
	public Transform bike1,bike2,bike3,bike4,bike5,bike6,bike7,bike8,bike9,bike10;
	private Rect nextRect,backRect,backBtnRect,playBtn,buyRect ;
	private Rect gameModeNext,gameModePrevious;
	
	
	public GUIStyle back;
	public GUIStyle buy ;
	public GUIStyle endless;
	public GUIStyle knockout;
	public GUIStyle timeMode;
	public GUIStyle nextBtn;
	public GUIStyle backBtn  ;
	public Texture2D bikeSelectTexture;
	public Texture2D insufficientCredit;
	public GUIStyle play ;
	public Texture2D scorebar;
	public Texture2D scorebarFlipped;
	
	
	/// <summary>
	/// Selected bike index. It is kept in 1..10 because the arrow buttons in OnGUI only appear when
	/// nextAvailable or backAvailable allow a step.
	/// </summary>
	int bikeCount;
	bool nextbtnBool = false ;
	bool backbtnBool = false ;
	/// <summary>
	/// True when the selected bike may be played. That is always the case for bike 1; for other
	/// bikes it holds only when the bike's PlayerPrefs key is the string "true". It chooses between
	/// the play button and the buy or lock button.
	/// </summary>
	bool playmode= false;
	bool nextAvailable = false;
	bool backAvailable = false ;
	int price = 0;
	/// <summary>
	/// Copy of the saved cash. It is read once in Start and written back after a purchase.
	/// </summary>
	int cash ;
	bool playBtnClicked = false ;
	/// <summary>
	/// Static, so every instance shares it. Start assigns it only when sound is enabled.
	/// </summary>
	public static AudioSource audioSource;
	
	Rect handlingRect,powerRect,accelerationRect ;
	
	
	/// <summary>
	/// Switches OnGUI between the bike screen (false) and the mode panel (true). It also gates the
	/// mode-card touch checks in Update.
	/// </summary>
	bool  GameMode = false ;
	Rect knockoutRect,endlessRect,timeModeRect ;
	
	bool endlessBtnClicked = false ;
	bool gameModeNextbool = false;
	bool gameModePreviousbool = false ;
	
	bool timemodeBtnClicked = false ;
	bool knockoutBtnClicked = false;
	/// <summary>
	/// Mode-panel page. Page 0 shows endless and knockout; page 1, after the slide, shows knockout
	/// and time mode. Update derives from it which arrow is enabled.
	/// </summary>
	int levels = 0 ;
	float endlessX ,knockoutX,timemodeX;
	
	/// <summary>
	/// Resting X positions captured in Start. They are the stop points for the slide animations in
	/// Update.
	/// </summary>
	float startendlessX, startknockoutX,starttimemodeX;
	
	/// <summary>
	/// startMoving and reverseMoving are always set as an opposite pair by the mode-panel arrows,
	/// so at most one slide runs at a time.
	/// </summary>
	bool  startMoving = false;
	
	bool reverseMoving = false ;
	
	
	bool buttonshow = false ;
	
	
	/// <summary>
	/// Resets the selection and mode flags each time the scene starts, because these flags drive
	/// the scene-loading logic in Update.
	/// </summary>
	void Start () {
	playBtnClicked = false ;
		levels = 0 ;
		gameModePreviousbool = false ;
		gameModeNextbool = true ;
		
		endlessBtnClicked = false ;
		// GetInt returns 0 for a missing "cash" key, so a new player starts with no cash but can
		// still play bike 1.
		cash = PlayerPrefs.GetInt("cash");
		GameMode = false ;
		// A SoundOff value of 0, which is also the result for a missing key, turns sound on.
		// Otherwise the legacy audio component is paused and audioSource is not assigned here,
		// which makes the check below log.
		if(PlayerPrefs.GetInt("SoundOff")==0)
	{
		audioSource=(AudioSource)GetComponent(typeof(AudioSource));
		audio.playOnAwake=true;
		audio.Play();
	}
	else
	{
		audio.Pause();
	}
	
	 
		if(audioSource==null)
		{
		Debug.Log("No audio source, add one to the motor with looping engine noise (but can be turned off");
		}
	
		
		// Bike 1 is the starting selection and is free, matching the price Update sets for it.
		bikeCount = 1 ;
		price = 0 ;
		// Cards start at 12% and 53% of the width for endless and knockout, with time mode parked
		// at the right edge off screen. On a 1000-pixel-wide screen that gives 120, 530 and 1000;
		// each card is 350 px wide.
		startknockoutX = knockoutX = Screen.width*0.53f;
		startendlessX = endlessX = Screen.width*0.12f;
		starttimemodeX = timemodeX = Screen.width ;
		playmode =true ;
	 // Every rectangle is a fraction of the screen size. Arrow buttons take both sides from the
	 // width, so they stay square on any aspect ratio.
	 nextRect = new Rect(Screen.width*0.85f,Screen.height*0.4f,Screen.width*0.1f,	Screen.width*0.1f);
		 gameModeNext  = new Rect(Screen.width*0.9f,Screen.height*0.4f,Screen.width*0.08f,	Screen.width*0.08f);
		 gameModePrevious  = new Rect(Screen.width*0.02f,Screen.height*0.4f,Screen.width*0.08f,	Screen.width*0.08f);;
		backRect = new Rect(Screen.width*0.05f,Screen.height*0.4f,Screen.width*0.1f,	Screen.width*0.1f);
		
		// The 57/148 factor fixes the button's height-to-width ratio; on a 1000-pixel-wide screen
		// the button is 170 by about 65.5 pixels. Play and buy share one rectangle because only
		// one of them is drawn at a time.
		backBtnRect = new Rect(Screen.width*0.0f,Screen.height*0.88f,Screen.width*0.17f,Screen.width*0.17f*57/148);
		playBtn = new Rect(Screen.width*0.82f,Screen.height*0.88f,Screen.width*0.17f,Screen.width*0.17f*57/148);; 
		buyRect = new Rect(Screen.width*0.82f,Screen.height*0.88f,Screen.width*0.17f,Screen.width*0.17f*57/148);
		
		// Mode cards are 35% of the width with a 344/383 height ratio. OnGUI rebuilds their X from
		// the animated positions on every pass.
		endlessRect  = new Rect(endlessX,Screen.height*0.2f,Screen.width*0.35f,Screen.width *0.35f *344/383);
		
		knockoutRect  = new Rect(knockoutX,Screen.height*0.2f,Screen.width*0.35f,Screen.width *0.35f *344/383);
		timeModeRect  = new Rect(timemodeX,Screen.height*0.2f,Screen.width*0.35f,Screen.width *0.35f *344/383);
	
	
	}
	
	void Update () {
		
		// Escape, which Unity also reports for the Android back key, returns to the main menu from
		// either screen.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			   		Application.LoadLevel("mainMenu3");
			}
		
		
		
		// Forward slide to page 1. Knockout moves into endless's resting spot, endless leaves past
		// the left edge by its full 0.35 width, and time mode moves into knockout's spot. Each
		// coordinate stops once it passes its bound, so it can end up to one frame's step beyond
		// it. On a 1000 px screen knockout travels 410 px at 500 px/s, about 0.82 s.
		if(startMoving)
		{
			if(knockoutX >=startendlessX)
			{
		knockoutX -=Screen.width*0.5f*Time.deltaTime;
		
			}
			if(endlessX >= -Screen.width*0.35f)
			{
		endlessX -=Screen.width*0.5f*Time.deltaTime;
			}
			
			if(timemodeX>=startknockoutX)
			{
		// At 0.55 of the width per second, time mode covers its 470 px trip on a 1000 px screen in
		// about 0.85 s, close to knockout's timing.
		timemodeX  -=Screen.width*0.55f*Time.deltaTime ;
			}
			
			
			print (knockoutX+" :"+endlessX);
		}
	
	// Reverse slide back to page 0. It mirrors the forward slide, moving each card right until it
	// passes its resting X from Start. Here endless uses the 0.55 rate for its 470 px trip from
	// -350 to 120 on a 1000 px screen.
	if(reverseMoving)
	{
		
			if(knockoutX <=startknockoutX)
			{
		knockoutX +=Screen.width*0.5f*Time.deltaTime;
		
			}
			if(endlessX <= startendlessX)
			{
		endlessX +=Screen.width*0.55f*Time.deltaTime;
			}
			if(timemodeX <= starttimemodeX)
			{
		timemodeX  +=Screen.width*0.5f*Time.deltaTime;
			}
			print ("reverse: "+knockoutX+" :"+endlessX);
		
	}
		
		// Only one mode-panel arrow is enabled at a time: next on page 0, previous on page 1.
		if(levels ==0)
		{
		gameModeNextbool = true  ;
			gameModePreviousbool = false ;
		}
		if(levels==1)
		{
		gameModeNextbool = false  ;
			gameModePreviousbool = true ;
		}
		
		
		
		
		// Set by a touch on a mode card. This block saves the chosen bike's appearance and mode,
		// then loads a scene. The activity indicator is started first so a spinner shows during
		// the load.
		if(playBtnClicked == true )
		{
			Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
    Handheld.StartActivityIndicator ();
			// Bikes 1, 2 and 5 to 8 share one layout. Texture names are taken from the children
			// "biker_fat-01" and "bike_body" and saved under bikerMesh and bikeMesh.
			if(bikeCount ==1)
			{
				
				string bikerMesh = ((bike1.transform.FindChild("biker_fat-01")).transform.renderer.material.mainTexture).name ;
				
				string bikeMesh = ((bike1.transform.FindChild("bike_body")).transform.renderer.material.mainTexture).name ;
				print (bikeMesh+" : "+bikerMesh);
		PlayerPrefs.SetString("bikerMesh",bikerMesh);
		PlayerPrefs.SetString("bikeMesh",bikeMesh);
		
		// Knockout is checked first, so it wins if several mode flags are set. Knockout stores
		// KnockOutLevel 1. Endless and time mode load the same scene and differ only by the
		// "levels" key, 0 or 1.
		if(knockoutBtnClicked)
		{
		Application.LoadLevel("sceneNewEnv");
		PlayerPrefs.SetInt("KnockOutLevel",1);
		
		}
		else if(endlessBtnClicked)
			{
					 		Application.LoadLevel("endlessMode");
			PlayerPrefs.SetInt("levels",0);
			print ("lklklk222");
		}
	else if(timemodeBtnClicked)
		{
					 		Application.LoadLevel("endlessMode");
			PlayerPrefs.SetInt("levels",1);
		}
		// Score is reset to 0 on every start, whichever mode was picked.
		PlayerPrefs.SetInt("score",0);
		 
			
			}
			else if(bikeCount ==2)
			{
				
				string bikerMesh = ((bike2.transform.FindChild("biker_fat-01")).transform.renderer.material.mainTexture).name ;
				
				string bikeMesh = ((bike2.transform.FindChild("bike_body")).transform.renderer.material.mainTexture).name ;
				print (bikeMesh+" : "+bikerMesh);
		PlayerPrefs.SetString("bikerMesh",bikerMesh);
		PlayerPrefs.SetString("bikeMesh",bikeMesh);
		
		if(knockoutBtnClicked)
		{
		Application.LoadLevel("sceneNewEnv");
		PlayerPrefs.SetInt("KnockOutLevel",1);
		
		}
		else if(endlessBtnClicked)
			{
					 		Application.LoadLevel("endlessMode");
			PlayerPrefs.SetInt("levels",0);
		}
	else if(timemodeBtnClicked)
		{
					 		Application.LoadLevel("endlessMode");
			PlayerPrefs.SetInt("levels",1);
		}
		PlayerPrefs.SetInt("score",0);
		 
			
			}
			else if(bikeCount == 5)
			{
				
				string bikerMesh = ((bike5.transform.FindChild("biker_fat-01")).transform.renderer.material.mainTexture).name ;
				
				string bikeMesh = ((bike5.transform.FindChild("bike_body")).transform.renderer.material.mainTexture).name ;
				print (bikeMesh+" : "+bikerMesh);
		PlayerPrefs.SetString("bikerMesh",bikerMesh);
		PlayerPrefs.SetString("bikeMesh",bikeMesh);
		
		if(knockoutBtnClicked)
		{
		Application.LoadLevel("sceneNewEnv");
		PlayerPrefs.SetInt("KnockOutLevel",1);
		
		}
		else if(endlessBtnClicked)
			{
					 		Application.LoadLevel("endlessMode");
			PlayerPrefs.SetInt("levels",0);
		}
	else if(timemodeBtnClicked)
		{
					 		Application.LoadLevel("endlessMode");
			PlayerPrefs.SetInt("levels",1);
		}
		PlayerPrefs.SetInt("score",0);
		 
			
			}
			else if(bikeCount == 6)
			{
				
				string bikerMesh = ((bike6.transform.FindChild("biker_fat-01")).transform.renderer.material.mainTexture).name ;
				
				string bikeMesh = ((bike6.transform.FindChild("bike_body")).transform.renderer.material.mainTexture).name ;
				print (bikeMesh+" : "+bikerMesh);
		PlayerPrefs.SetString("bikerMesh",bikerMesh);
		PlayerPrefs.SetString("bikeMesh",bikeMesh);
		
		if(knockoutBtnClicked)
		{
		Application.LoadLevel("sceneNewEnv");
		PlayerPrefs.SetInt("KnockOutLevel",1);
		
		}
		else if(endlessBtnClicked)
			{
					 		Application.LoadLevel("endlessMode");
			PlayerPrefs.SetInt("levels",0);
		}
	else if(timemodeBtnClicked)
		{
					 		Application.LoadLevel("endlessMode");
			PlayerPrefs.SetInt("levels",1);
		}
		PlayerPrefs.SetInt("score",0);
		 
			
			}
			else if(bikeCount == 7)
			{
				
				string bikerMesh = ((bike7.transform.FindChild("biker_fat-01")).transform.renderer.material.mainTexture).name ;
				
				string bikeMesh = ((bike7.transform.FindChild("bike_body")).transform.renderer.material.mainTexture).name ;
				print (bikeMesh+" : "+bikerMesh);
		PlayerPrefs.SetString("bikerMesh",bikerMesh);
		PlayerPrefs.SetString("bikeMesh",bikeMesh);
		
		if(knockoutBtnClicked)
		{
		Application.LoadLevel("sceneNewEnv");
		PlayerPrefs.SetInt("KnockOutLevel",1);
		
		}
		else if(endlessBtnClicked)
			{
					 		Application.LoadLevel("endlessMode");
			PlayerPrefs.SetInt("levels",0);
		}
	else if(timemodeBtnClicked)
		{
					 		Application.LoadLevel("endlessMode");
			PlayerPrefs.SetInt("levels",1);
		}
		PlayerPrefs.SetInt("score",0);
		 
			
			}
			else if(bikeCount == 8)
			{
				
				string bikerMesh = ((bike8.transform.FindChild("biker_fat-01")).transform.renderer.material.mainTexture).name ;
				
				string bikeMesh = ((bike8.transform.FindChild("bike_body")).transform.renderer.material.mainTexture).name ;
				print (bikeMesh+" : "+bikerMesh);
		PlayerPrefs.SetString("bikerMesh",bikerMesh);
		PlayerPrefs.SetString("bikeMesh",bikeMesh);
		
		if(knockoutBtnClicked)
		{
		Application.LoadLevel("sceneNewEnv");
		PlayerPrefs.SetInt("KnockOutLevel",1);
		
		}
		else if(endlessBtnClicked)
			{
					 		Application.LoadLevel("endlessMode");
			PlayerPrefs.SetInt("levels",0);
		}
	else if(timemodeBtnClicked)
		{
					 		Application.LoadLevel("endlessMode");
			PlayerPrefs.SetInt("levels",1);
		}
		PlayerPrefs.SetInt("score",0);
		 
			
			}
			
			else if (bikeCount == 3)
			{
				string bikerMesh = ((bike3.transform.FindChild("biker-v3")).transform.renderer.material.mainTexture).name ;
				
	PlayerPrefs.SetString("bikerMesh",bikerMesh);
	if(knockoutBtnClicked)
	{
	Application.LoadLevel("heavyBikeEnvoirment");
	PlayerPrefs.SetInt("KnockOutLevel",1);
	}
	else if(endlessBtnClicked)
		{
				Application.LoadLevel("heavybikeGame");
		PlayerPrefs.SetInt("levels",0);
	}
	else if(timemodeBtnClicked)
		{
		Application.LoadLevel("heavybikeGame");
		PlayerPrefs.SetInt("levels",1);
	}
	PlayerPrefs.SetInt("score",0);
	 
	
			}
			else if (bikeCount == 4)
			{
				string bikerMesh = ((bike4.transform.FindChild("biker-v3")).transform.renderer.material.mainTexture).name ;
				
	PlayerPrefs.SetString("bikerMesh",bikerMesh);
	if(knockoutBtnClicked)
	{
	Application.LoadLevel("heavyBikeEnvoirment");
	PlayerPrefs.SetInt("KnockOutLevel",1);
	}
	else if(endlessBtnClicked)
		{
				Application.LoadLevel("heavybikeGame");
		PlayerPrefs.SetInt("levels",0);
	}
	else if(timemodeBtnClicked)
		{
		Application.LoadLevel("heavybikeGame");
		PlayerPrefs.SetInt("levels",1);
	}
	PlayerPrefs.SetInt("score",0);
	 
	
			}
			else if(bikeCount == 9)
			{
				
				string bikerMesh = ((bike9.transform.FindChild("biker-v3")).transform.renderer.material.mainTexture).name ;
				
	PlayerPrefs.SetString("bikerMesh",bikerMesh);
	if(knockoutBtnClicked)
	{
	Application.LoadLevel("heavyBikeEnvoirment");
	PlayerPrefs.SetInt("KnockOutLevel",1);
	}
	else if(endlessBtnClicked)
		{
				Application.LoadLevel("heavybikeGame");
		PlayerPrefs.SetInt("levels",0);
	}
	else if(timemodeBtnClicked)
		{
		Application.LoadLevel("heavybikeGame");
		PlayerPrefs.SetInt("levels",1);
	}
	PlayerPrefs.SetInt("score",0);
	 
	
			}
			else if(bikeCount == 10)
			{
				
				string bikerMesh = ((bike10.transform.FindChild("biker-v3")).transform.renderer.material.mainTexture).name ;
				
	PlayerPrefs.SetString("bikerMesh",bikerMesh);
	if(knockoutBtnClicked)
	{
	Application.LoadLevel("heavyBikeEnvoirment");
	PlayerPrefs.SetInt("KnockOutLevel",1);
	}
	else if(endlessBtnClicked)
		{
				Application.LoadLevel("heavybikeGame");
		PlayerPrefs.SetInt("levels",0);
	}
	else if(timemodeBtnClicked)
		{
		Application.LoadLevel("heavybikeGame");
		PlayerPrefs.SetInt("levels",1);
	}
	PlayerPrefs.SetInt("score",0);
	 
	
			}
			// Cleared so the load block runs once per touch-triggered request. The mode flags
			// themselves stay set.
			playBtnClicked = false ;
			
			
			
		}
		
		////////////////////////////////////////////////BIKE DATA ///////////////////////////////////////
		
		if(bikeCount == 1)
		{
					price = 0 ;
			transform.position = Vector3.Lerp(transform.position,(bike1.position+new Vector3(3.5f,2.5f,0)),Time.deltaTime *1.5f);
			// Bike 1 is never locked and has no PlayerPrefs flag.
			playmode = true;
			
			accelerationtexture  = Resources.Load("ac1",typeof(Texture2D)) as Texture2D;
		}
		
		
		if(bikeCount == 2)
		{
			// Prices rise with the index: 4000, 6000, 8000, 13000, 18000, 23000, 28000, 33000 and
			// 40000 for bikes 2 to 10.
			price = 4000 ;
			
			accelerationtexture  = Resources.Load("ac2",typeof(Texture2D)) as Texture2D;
			transform.position = Vector3.Lerp(transform.position,(bike2.position+new Vector3(3.5f,2.5f,0)),Time.deltaTime *1.5f);
			
			
			// Unlock flags are stored as the string "true". Any other value, or a missing key,
			// leaves the bike locked, so OnGUI shows the buy or lock button.
			if(PlayerPrefs.GetString("bike2")=="true")
			{
				playmode = true;
			}
			else
			{
				playmode = false ;
			}
						
			
		}
		
		if(bikeCount == 3)
		{
			price = 6000 ;
			accelerationtexture  = Resources.Load("ac3",typeof(Texture2D)) as Texture2D;
			transform.position = Vector3.Lerp(transform.position,(bike3.position+new Vector3(3.5f,2.5f,0)),Time.deltaTime *1.5f);
			
			
			if(PlayerPrefs.GetString("bike3")=="true")
			{
					playmode = true;
			}
			else
			{
				playmode = false ;
			}
		}
		
		if(bikeCount == 4)
		{
			
			price = 8000 ;
			
			accelerationtexture  = Resources.Load("ac4",typeof(Texture2D)) as Texture2D;
			transform.position = Vector3.Lerp(transform.position,(bike4.position+new Vector3(3.5f,2.5f,0)),Time.deltaTime *1.5f);
			
			
			if(PlayerPrefs.GetString("bike4")=="true")
			{
					playmode = true;
			}
			else
			{
				playmode = false ;
			}
			
		}
		
		if(bikeCount == 5)
		{
			price = 13000 ;
			transform.position = Vector3.Lerp(transform.position,(bike5.position+new Vector3(3.5f,2.5f,0)),Time.deltaTime *1.5f);
			accelerationtexture  = Resources.Load("ac5",typeof(Texture2D)) as Texture2D;
			if(PlayerPrefs.GetString("bike5")=="true")
			{
					playmode = true;
			}
			else
			{
				playmode = false ;
			}
			
		}
		
		if(bikeCount == 6)
		{
			price = 18000 ;
			accelerationtexture  = Resources.Load("ac6",typeof(Texture2D)) as Texture2D;
			transform.position = Vector3.Lerp(transform.position,(bike6.position+new Vector3(3.5f,2.5f,0)),Time.deltaTime *1.5f);
			
			if(PlayerPrefs.GetString("bike6")=="true")
			{
					playmode = true;
			}
			else
			{
				playmode = false ;
			}
			
		}
		
		if(bikeCount == 7)
		{
			
			price = 23000 ;
			accelerationtexture  = Resources.Load("ac7",typeof(Texture2D)) as Texture2D;
			transform.position = Vector3.Lerp(transform.position,(bike7.position+new Vector3(3.5f,2.5f,0)),Time.deltaTime *1.5f);
			
			if(PlayerPrefs.GetString("bike7")=="true")
			{
					playmode = true;
			}
			else
			{
				playmode = false ;
			}
			
			
		}
		
		if(bikeCount == 8)
		{
			price = 28000 ;
			accelerationtexture  = Resources.Load("ac8",typeof(Texture2D)) as Texture2D;
			transform.position = Vector3.Lerp(transform.position,(bike8.position+new Vector3(3.5f,2.5f,0)),Time.deltaTime *1.5f);
			
			if(PlayerPrefs.GetString("bike8")=="true")
			{
					playmode = true;
			}
			else
			{
				playmode = false ;
			}
			
		}
		
		if(bikeCount == 9)
		{
			accelerationtexture  = Resources.Load("ac9",typeof(Texture2D)) as Texture2D;
			price = 33000 ;
			transform.position = Vector3.Lerp(transform.position,(bike9.position+new Vector3(3.5f,2.5f,0)),Time.deltaTime *1.5f);
			if(PlayerPrefs.GetString("bike9")=="true")
			{
					playmode = true;
			}
			else
			{
				playmode = false ;
			}
			
		}
		
		if(bikeCount == 10)
		{
			accelerationtexture  = Resources.Load("ac10",typeof(Texture2D)) as Texture2D;
			price = 40000 ;
			transform.position = Vector3.Lerp(transform.position,(bike10.position+new Vector3(3.5f,2.5f,0)),Time.deltaTime *1.5f);
			
			
			if(PlayerPrefs.GetString("bike10")=="true")
			{
					playmode = true;
			}
			else
			{
				playmode = false ;
			}
			
		}
		
		
		// Arrows are offered only inside 1..10, which is what keeps bikeCount in range.
		if(bikeCount < 10)
		{
			nextAvailable = true ;
		}
		else
		{
			nextAvailable = false ;
		}
		
		if(bikeCount > 1)
		{
			backAvailable = true ;
		}
		else
		{
			backAvailable = false ;
		}
		
		// Each active touch enlarges any button under it as pressed feedback and, on the mode
		// panel, selects a mode. An ended or canceled touch restores the rects to their resting
		// size.
		foreach (Touch touch in Input.touches) {
			
			
			
			if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
			{
				
				
						
			// Touch y counts up from the bottom while GUI rects count down from the top, so y is
			// flipped. For example, on a 720-pixel-high screen a touch at y 700 maps to 20.
			Vector2 pos=new Vector2(touch.position.x,Screen.height-touch.position.y);
			
			
			
			if(backRect.Contains(pos))
			{
				// The pressed version is 12% of the width instead of 10% and moves up-left by a
				// hundredth, so the button grows around roughly the same spot.
				backRect = new Rect(Screen.width*0.049f,Screen.height*0.39f,Screen.width*0.12f,	Screen.width*0.12f);
			}
			else
			{
			backRect = new Rect(Screen.width*0.05f,Screen.height*0.4f,Screen.width*0.1f,	Screen.width*0.1f);
			}
			
			if(nextRect.Contains(pos))
			{
				nextRect = new Rect(Screen.width*0.84f,Screen.height*0.39f,Screen.width*0.12f,	Screen.width*0.12f);
			}
			else
			{
			nextRect = new Rect(Screen.width*0.85f,Screen.height*0.4f,Screen.width*0.1f,	Screen.width*0.1f);
			}
			
				// A touch on a mode card picks that mode at once and sets playBtnClicked. The load
				// block above runs earlier in Update, so the scene loads on the next frame. The
				// GUI.Button results in OnGUI play no part in this.
				if(GameMode && endlessRect.Contains(pos))
				{
					endlessBtnClicked = true ;
						playBtnClicked = true ;
					print ("ffffffffffffffffffffffffffffff");
					// The enlarged card is 0.02 of the width wider and moved left by 0.01, so it
					// grows evenly on both sides.
					endlessRect  = new Rect(endlessX-(Screen.width*0.01f),Screen.height*0.19f,Screen.width*0.37f,Screen.width *0.37f *344/383);
				}
			
					
				if(GameMode && gameModeNext.Contains(pos))
				{
					
					gameModeNext  = new Rect(Screen.width*0.89f,Screen.height*0.39f,Screen.width*0.1f,	Screen.width*0.1f);
				}
					if(GameMode && gameModePrevious.Contains(pos))
				{
					
					gameModePrevious  = new Rect(Screen.width*0.01f,Screen.height*0.39f,Screen.width*0.1f,	Screen.width*0.1f);
				}
					if(GameMode && knockoutRect.Contains(pos))
				{
					
					knockoutBtnClicked = true ;
						playBtnClicked = true ;
						knockoutRect  = new Rect(knockoutX-(Screen.width*0.01f),Screen.height*0.19f,Screen.width*0.37f,Screen.width *0.37f *344/383);
					
				}
				
				if(GameMode && timeModeRect.Contains(pos))
				{
					timemodeBtnClicked = true ;
						playBtnClicked = true ;
						
						timeModeRect  = new Rect(timemodeX-(Screen.width*0.01f),Screen.height*0.19f,Screen.width*0.37f,Screen.width *0.37f *344/383);
					
				}
			
				
			
			}
			
			else
			{
				// Restoring from the current animated X values keeps the cards where the slide has
				// brought them.
				nextRect = new Rect(Screen.width*0.85f,Screen.height*0.4f,Screen.width*0.1f,	Screen.width*0.1f);
				backRect = new Rect(Screen.width*0.05f,Screen.height*0.4f,Screen.width*0.1f,	Screen.width*0.1f);
				knockoutRect  = new Rect(knockoutX,Screen.height*0.2f,Screen.width*0.35f,Screen.width *0.35f *344/383);
		 		endlessRect  = new Rect(endlessX,Screen.height*0.2f,Screen.width*0.35f,Screen.width *0.35f *344/383);
				
				 gameModePrevious  = new Rect(Screen.width*0.02f,Screen.height*0.4f,Screen.width*0.08f,	Screen.width*0.08f);;
		 		gameModeNext  = new Rect(Screen.width*0.9f,Screen.height*0.4f,Screen.width*0.08f,	Screen.width*0.08f);
						timeModeRect  = new Rect(timemodeX,Screen.height*0.2f,Screen.width*0.35f,Screen.width *0.35f *344/383);
			}
			
		
		}
	}
	
	void OnGUI()
	{
	if(GameMode)
		{
				// Card rects are rebuilt from the animated X on every GUI pass, so the cards
				// follow the slide. This also replaces any enlarged rect set by a touch earlier in
				// the frame.
				endlessRect  = new Rect(endlessX,Screen.height*0.2f,Screen.width*0.35f,Screen.width *0.35f *344/383);
		knockoutRect  = new Rect(knockoutX,Screen.height*0.2f,Screen.width*0.35f,Screen.width *0.35f *344/383);
		timeModeRect  = new Rect(timemodeX,Screen.height*0.2f,Screen.width*0.35f,Screen.width *0.35f *344/383);

			// The full-screen overlay is drawn first so the cards and arrows sit on top of it.
			GUI.DrawTexture(new Rect(0,0,Screen.width,	Screen.height),transparent,ScaleMode.StretchToFill);

			
				// These button bodies are empty; the mode choice comes from the touch checks in
				// Update.
				if(GUI.Button(endlessRect,"",endless))
			{
				
			}
				if(GUI.Button(knockoutRect,"",knockout))
			{

			}
				if(GUI.Button(timeModeRect,"",timeMode))
			{

			}
					// On the mode panel, back only returns to the bike screen. levels and the card
					// positions are kept.
					if(GUI.Button(backBtnRect,"",back))
		{
				GameMode = false ;
			}
			
			// Because of the && order, a button is drawn and tested only when its arrow is enabled
			// for the current page. The guard keeps levels at most 1.
			if(gameModeNextbool && GUI.Button(gameModeNext,"",nextBtn) )
			{
				if(levels <=0)
				{
				startMoving = true ;
					reverseMoving = false ;
				levels ++ ;
				}
			}
				if(gameModePreviousbool && GUI.Button(gameModePrevious,"",backBtn) )
			{
				// This guard keeps levels at 0 or above, mirroring the next arrow.
				if(levels >= 1)
				{
				reverseMoving = true ;
					startMoving = false ;
				levels -- ;
				}
			}
			
			
		}
		if(!GameMode)
		{
		
		// The stats image is centered horizontally: x = (w - 0.25w)/2 = 0.375w. Its height follows
		// a 171/237 ratio.
		GUI.DrawTexture(new Rect((Screen.width - (Screen.width *0.25f))/2 ,Screen.height*0.04f ,Screen.width*0.25f,Screen.width*0.25f*171/237),accelerationtexture);
		
		// Font size scales with the width. On a 1280 px screen this gives 25.6, which
		// Convert.ToInt32 rounds to 26.
		labels.fontSize = System.Convert.ToInt32(Screen.width*0.02f);
		GUI.DrawTexture(new Rect(Screen.width*0.78f,Screen.height *0.028f,Screen.width *0.2f,Screen.width *0.2f*112/450),scorebar);
		GUI.DrawTexture(new Rect(Screen.width*0.02f,Screen.height *0.028f,Screen.width *0.2f,Screen.width *0.2f*104/446),scorebarFlipped);
	
		// The right panel shows the player's cash and the left panel the selected bike's price.
		GUI.Label(new Rect(Screen.width*0.87f,Screen.height*0.047f,Screen.width*0.1f,Screen.width*0.1f),"$ " + cash.ToString(), labels);
		GUI.Label(new Rect(Screen.width*0.11f,Screen.height*0.047f,Screen.width*0.1f,Screen.width*0.1f),"$ " + price.ToString(), labels);
	
				// On the bike screen, back leaves the scene for the main menu.
				if(GUI.Button(backBtnRect,"",back))
		{
				Application.LoadLevel("mainMenu3");
			}
			if(nextAvailable)
			{
			if(GUI.Button(nextRect,"",nextBtn))
			{
				nextbtnBool = true ;
				backbtnBool = false ;
			
				// Each branch steps bikeCount up by one. The bikeCount 10 branch does nothing, and
				// the button is hidden there anyway because nextAvailable is false.
				if(bikeCount ==1)
				{
					bikeCount = 2 ;
				}
				else if (bikeCount == 2)
				{
					bikeCount = 3 ;
				}
				else if(bikeCount == 3)
				{
					bikeCount = 4 ;
				}
				else if(bikeCount == 4)
				{
					bikeCount = 5 ;
				}
				else if(bikeCount == 5)
				{
					bikeCount = 6 ;
				}
				else if(bikeCount == 6)
				{
					bikeCount = 7 ;
				}
				else if(bikeCount == 7)
				{
					bikeCount = 8 ;
				}
				else if(bikeCount == 8)
				{
					bikeCount = 9 ;
				}
				else if(bikeCount == 9)
				{
					bikeCount = 10 ;
				}
				else if(bikeCount == 10)
				{
									
				    }
				
			}
			}
		if(backAvailable)
			{
		if(GUI.Button(backRect,"",backBtn))
			{
				nextbtnBool = false ;
				backbtnBool = true ;
				
				// Mirror of the next arrow, stepping down by one. The bikeCount 1 branch is never
				// reached, because backAvailable hides the button there.
				if(bikeCount ==1)
				{
					
				
				}
				else if (bikeCount == 2)
				{
					bikeCount = 1 ;
				}
				else if(bikeCount == 3)
				{
					bikeCount = 2 ;
				}
				else if(bikeCount == 4)
				{
					bikeCount = 3 ;
				}
				else if(bikeCount == 5)
				{
					bikeCount = 4 ;
				}
				else if(bikeCount == 6)
				{
					bikeCount = 5 ;
				}
				else if(bikeCount == 7)
				{
					bikeCount = 6 ;
				}
				else if(bikeCount == 8)
				{
					bikeCount = 7 ;
				}
				else if(bikeCount == 9)
				{
					bikeCount = 8 ;
				}
				else if(bikeCount == 10)
				{
					
					bikeCount = 9 ;
				    }
				
			}
			}
			
		
			
			
			// An owned bike shows the play button, which opens the mode panel rather than starting
			// a game.
			if(playmode)
			{
				GUI.DrawTexture(new Rect(Screen.width*0.17f,Screen.height*0.85f ,Screen.width*0.65f,Screen.width*0.65f*62/497),bikeSelectTexture);
			if(GUI.Button(playBtn,"",play))
			{
			GameMode = true;
			}
			}
			else
			{
				// Locked and unaffordable: the lock button is drawn but does nothing. The two cash
				// checks cover every case, so exactly one of the lock or buy buttons appears.
				if(cash < price)
				{
					
					GUI.DrawTexture(new Rect(Screen.width*0.17f,Screen.height*0.85f ,Screen.width*0.65f,Screen.width*0.65f*62/497), insufficientCredit);
		
					if(GUI.Button(buyRect,"",buyLock))
			{
		
			}
				}
				if(cash >= price)
				{
					GUI.DrawTexture(new Rect(Screen.width*0.17f,Screen.height*0.85f ,Screen.width*0.65f,Screen.width*0.65f*62/497),bikeSelectTexture);
					if(GUI.Button(buyRect,"",buy))
			{
				
				if(cash >= price)
				{
					// The bike being bought is found physically. A ray of length 10 is cast left
					// from this object's position, which Update eases toward the selected bike.
					// The name of the collider it hits picks which bikeN key is set to "true".
					RaycastHit hit;
					hit = new RaycastHit ();
					 Debug.DrawRay (transform.position, Vector3.left * 10, Color.red);
					if(Physics.Raycast(transform.position, Vector3.left,out hit,10))
					{
						print (hit.collider.gameObject.name);
						if(hit.collider.gameObject.name=="bike2")
						{
						PlayerPrefs.SetString("bike2","true");
						}
						
						if(hit.collider.gameObject.name=="bike3")
						{
						PlayerPrefs.SetString("bike3","true");
						}
						if(hit.collider.gameObject.name=="bike4")
						{
						PlayerPrefs.SetString("bike4","true");
						}
						if(hit.collider.gameObject.name=="bike5")
						{
						PlayerPrefs.SetString("bike5","true");
						}
						
						if(hit.collider.gameObject.name=="bike6")
						{
						PlayerPrefs.SetString("bike6","true");
						}
						if(hit.collider.gameObject.name=="bike7")
						{
						PlayerPrefs.SetString("bike7","true");
						}
						if(hit.collider.gameObject.name=="bike8")
						{
						PlayerPrefs.SetString("bike8","true");
						}
						if(hit.collider.gameObject.name=="bike9")
						{
						PlayerPrefs.SetString("bike9","true");
						}
						if(hit.collider.gameObject.name=="bike10")
						{
						PlayerPrefs.SetString("bike10","true");
						}
					}
					// Cash is reduced by the shown price and written out with PlayerPrefs.Save.
					// The next Update re-reads the bike's flag, sets playmode and so switches to
					// the play button.
					cash = cash -price ;
					PlayerPrefs.SetInt("cash",cash);
					PlayerPrefs.Save();	
				}
			}
			}	
			}
		}
	}
}
