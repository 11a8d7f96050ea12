/*
 * Drives the main menu scene. Start finds the UI panels by path, hides every sub-menu and reports
 * any stored high score, then Update polls swipes and the Escape key each frame. A single
 * currentMenu value acts as a small state machine: each click handler acts only when it matches,
 * swaps the visible panel with NGUITools.SetActive and writes the new state. The main panel shows
 * a wrapping carousel of six options; IncOption and DecOption rotate its prev, current and next
 * indices, and ChangeTexture redraws them. Ads, sign-in, leaderboard and sharing go through a Java
 * activity's static ctx object.
 */
using UnityEngine;

public class Controller_MainMenu : MonoBehaviour {
	
	/// <summary>
	/// Menu state codes stored in currentMenu. EXIT_MENU marks the quit prompt that Escape opens
	/// from the main menu.
	/// </summary>
	private const byte MAIN_MENU = 1;
	private const byte ACHI_MENU = 2;
	private const byte ABOUT_MENU = 3;
	private const byte LICE_MENU = 4;
	private const byte HELP_MENU = 5;
	private const byte LOAD_MENU = 6;
	private const byte EXIT_MENU = 7;
    private const byte NONE = 99;
	
    private    GameObject  button_Current          = null;
    private    GameObject  button_Prev             = null;
    private    GameObject  button_Next             = null;
	
	private  GameObject  gameObject_MainMenu     = null;
	private  GameObject  gameObject_AboutMenu    = null;
	private  GameObject  gameObject_AchieMenu    = null;
	private  GameObject  gameObject_LicenseMenu  = null;
	private  GameObject  gameObject_HelpMenu     = null;
	private  GameObject  gameObject_LoadMenu     = null;
	
	private	UILabel		achievementDetail        = null;
	
	/// <summary>
	/// Holds one of the menu codes above. Click handlers compare against it, so a button acts only
	/// while its own panel is showing.
	/// </summary>
	private	byte		currentMenu;
    private	byte		switchToMenu;
    /// <summary>
    /// Licence page being shown, kept in 1..9 by the next and prev handlers.
    /// </summary>
    private	byte		currentLicenceShow  = 1;

	/// <summary>
	/// Carousel indices, each in 1..totalOptionButton: 1 About, 2 Play, 3 Sound, 4 Achievements, 5
	/// License, 6 Help, as mapped in Clicked_CurrentButton. prev and next stay the wrapped
	/// neighbours of current.
	/// </summary>
	private	byte		totalOptionButton   = 6;
    private	byte		currentOptionButton = 2;
    private	byte		prevOptionButton    = 1;
    private	byte		nextOptionButton    = 3;
	
	//For Display Swipping
	private float		touch_StartTime     = 0;
    private float       touch_EndTime       = 0;
    private Vector2		touch_StartPos;
    private Vector2		touch_EndPos;
	/// <summary>
	/// Running time in seconds, accumulated by UpdateTime and used to stamp touch start and end.
	/// </summary>
	private float		currentTime         = 0;
    /// <summary>
    /// Minimum horizontal drag in pixels that counts as a swipe. Start recomputes it as a tenth of
    /// the screen width.
    /// </summary>
    private float		touchThreshhold_X   = 0.05f * Screen.width;
    /// <summary>
    /// Count from Controller_AchieManager.GetLice. Licence pages up to this number get their
    /// Background child hidden.
    /// </summary>
    private int			totalLicence        = 1;
	
	public UISprite		sound;
	private GameObject 	PrivacyPolicyPromt;
	private GameObject 	ResetScrollView;

    /// <summary>
    /// Last result of the Java isLogin call, refreshed before each use.
    /// </summary>
    private bool is_login;
    public GameObject tickMark;
    //-------------------------------------------------
    //					START
    //-------------------------------------------------
    private void Start(){
		
		 // Calls setAdLayout with (1, 0), then hideAds(false), on the activity's static ctx. The
		 // using blocks release the Java references after each call.
		 using(AndroidJavaClass mpActivity = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
       {
            using( AndroidJavaObject ctx = mpActivity.GetStatic<AndroidJavaObject>("ctx"))
            {
                ctx.Call("setAdLayout", new object[2] {1,0});
            }
       }
		
		using(AndroidJavaClass mpActivity = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
       {
            using( AndroidJavaObject ctx = mpActivity.GetStatic<AndroidJavaObject>("ctx"))
            {
                ctx.Call("hideAds", new object[1] {false});
            }
       }
 
		// Every lookup by path happens before the panels are deactivated below, because
		// GameObject.Find does not return inactive objects.
		PrivacyPolicyPromt = GameObject.Find("UI Root/privacy_policy_prompt");	
		ResetScrollView = GameObject.Find("UI Root/privacy_policy_prompt/Draggable/LagPosition/DragTilt/Panel/Quest Log/Scroll Bar");
        // Records this scene as loaded scene 4 and marks that no gameplay scene is running.
        Controller_StaticValues.currentLoadedScene  = 4;
        Controller_StaticValues.currentGameState    = Controller_StaticValues.NOT_IN_SCENE;
        gameObject_MainMenu     = GameObject.Find("UI Root/MainMenu");
        gameObject_AboutMenu    = GameObject.Find("UI Root/AboutMenu");
        gameObject_AchieMenu    = GameObject.Find("UI Root/Achievment");
        gameObject_LicenseMenu  = GameObject.Find("UI Root/LicenseMenu");
        gameObject_HelpMenu     = GameObject.Find("UI Root/HelpMenu");
        gameObject_LoadMenu     = GameObject.Find("UI Root/LoadingMenu");
        achievementDetail       = GameObject.Find("UI Root/Achievment/Detail").transform.GetComponent<UILabel>();

        // On a 1080-pixel-wide screen this gives 108 pixels.
        touchThreshhold_X       = 0.1f * Screen.width;
        button_Current			= GameObject.Find("UI Root/MainMenu/Butons_MainMenu/Button_Current");
		button_Prev				= GameObject.Find("UI Root/MainMenu/Butons_MainMenu/Button_Prev");
		button_Next				= GameObject.Find("UI Root/MainMenu/Butons_MainMenu/Button_Next");
		
        // Only the main panel stays visible, and currentMenu is set to match.
        NGUITools.SetActive(gameObject_AboutMenu    , false);
        NGUITools.SetActive(gameObject_AchieMenu    , false);
        NGUITools.SetActive(gameObject_LicenseMenu  , false);
        NGUITools.SetActive(gameObject_HelpMenu     , false);
        NGUITools.SetActive(gameObject_LoadMenu     , false);
		NGUITools.SetActive(PrivacyPolicyPromt     	, false);
       
       currentMenu      = MAIN_MENU;
 
		// The sound icon reflects the stored isSound flag. Clicked_Sound and ChangeTexture use the
		// same two sprite names.
		if(Controller_StaticValues.isSound == Controller_StaticValues.TRUE)
		{
			sound.spriteName = "Sound On";
		}
		else
		{
			sound.spriteName = "no-sound";
		}
		
		// Each time the menu starts, the music source on the Controller_StaticValues object is set
		// to 40% volume.
		GameObject.Find("Controller_StaticValues").audio.volume = 0.4f;
		
		// The tick mark mirrors the showTut flag that Clicked_ShowTutorial toggles.
		if(Controller_StaticValues.showTut)
		{
        	NGUITools.SetActive(tickMark, true);
		}
		else
		{
			NGUITools.SetActive(tickMark, false);
		}
        
        // The stored best score is resubmitted on every menu start. LeaderBoard_Submit_Score does
        // nothing unless the player is signed in.
        if( PlayerPrefs.HasKey("highScore" ) )
        {
           LeaderBoard_Submit_Score( PlayerPrefs.GetInt("highScore") );
        }
    }
	
	private void soundOn(){
		

	}

    //----------------------------------------------------------
    //                      LeaderBoard_Submit_Score
    //---------------------------------------------------------- 
    private void LeaderBoard_Submit_Score(int score ){

        // Asks the activity whether the player is signed in and, only if so, submits the score to
        // the board named Best Score. A separate Java handle is opened for each call.
        using(AndroidJavaClass mpActivity = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
        {
             using( AndroidJavaObject ctx = mpActivity.GetStatic<AndroidJavaObject>("ctx"))
             {
                    is_login = ctx.Call<bool>("isLogin");
             }
        }

        if( is_login )
        {
           using(AndroidJavaClass mpActivity = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
           {
                 using( AndroidJavaObject ctx = mpActivity.GetStatic<AndroidJavaObject>("ctx"))
                 {
                          ctx.Call("submitScoreOnGBoard",new object[2] {score,"Best Score"});
                 }
             }
         }
   } 
	
	public void OnPrivacyClick(){
		// Opens the privacy prompt and sets its scroll bar value to 0, so reading starts from the
		// beginning each time.
		NGUITools.SetActive(PrivacyPolicyPromt ,true);
		ResetScrollView.GetComponent<UIScrollBar>().value = 0;
	}
	
	public void OnprivacyBackClick(){
		// Closes the prompt. Escape does the same in Update.
		NGUITools.SetActive(PrivacyPolicyPromt ,false);
	}
    //-------------------------------------------------
    //					UPDATE
    //-------------------------------------------------
    private void Update () {

        // Advances currentTime before InputHandler reads it for touch stamps.
        UpdateTime          ( );
		InputHandler        ( );
		
		// Escape acts as back. An open privacy prompt is closed first; otherwise the action
		// depends on currentMenu. LOAD_MENU has no branch, so Escape is ignored while the garage
		// scene loads.
		if (Input.GetKeyDown(KeyCode.Escape))  
		{
			
			if(NGUITools.GetActive(PrivacyPolicyPromt))
			{
				NGUITools.SetActive(PrivacyPolicyPromt ,false);
			}
			else if(currentMenu == MAIN_MENU)
			{
				// Escape on the main menu enters EXIT_MENU. The main panel is hidden,
				// gamelogic_engine.is_show_prompt is raised, and hideAds(true) and
				// hideplusOneButton(false) are sent to the activity.
				currentMenu      = EXIT_MENU;
				
				NGUITools.SetActive(gameObject_MainMenu  , false);
				
				gamelogic_engine.is_show_prompt = true;
				
				using(AndroidJavaClass mpActivity = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
                  {
                        using( AndroidJavaObject ctx = mpActivity.GetStatic<AndroidJavaObject>("ctx"))
                        {
                              ctx.Call("hideAds", new object[] {true});
                        }
                  }
				
				using(AndroidJavaClass mpActivity = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
               {
                   using( AndroidJavaObject ctx = mpActivity.GetStatic<AndroidJavaObject>("ctx"))
                   {
                         ctx.Call("hideplusOneButton", new object[] {false} );
                   }
               }
                
            }else if(currentMenu == EXIT_MENU)
			{
				// A second Escape leaves the exit prompt. The prompt flag is cleared, ads are
				// shown again and is_active_menu is set; the block below consumes that flag in
				// this same frame to reshow the main panel.
				currentMenu      = MAIN_MENU;
				
				gamelogic_engine.is_show_prompt = false;
				
				gamelogic_engine.is_active_menu = true;
								
				using(AndroidJavaClass mpActivity = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
                 {
                          using( AndroidJavaObject ctx = mpActivity.GetStatic<AndroidJavaObject>("ctx"))
                           {
                                    ctx.Call("hideAds", new object[] {false});
                           }
                 }
			}else if(currentMenu == ACHI_MENU)
			{
				Clicked_Back_AchieMenu();
			}else if(currentMenu == ABOUT_MENU)
			{
				Clicked_Back_AboutMenu();
			}else if(currentMenu == LICE_MENU)
			{
				Clicked_Back_LiceMenu();
			}else if(currentMenu == HELP_MENU)
			{
				Clicked_Back_HelpMenu();
			}
		}
        // Consumes is_active_menu once: it clears the flag, reshows the main panel, returns to
        // MAIN_MENU and calls hideplusOneButton(true). Any code that sets the flag brings the menu
        // back on the next Update.
        if ( gamelogic_engine.is_active_menu )
		{	
		   gamelogic_engine.is_active_menu = false;
                   NGUITools.SetActive(gameObject_MainMenu  , true);
                   currentMenu      = MAIN_MENU;
                   using(AndroidJavaClass mpActivity = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
                   {
                        using( AndroidJavaObject ctx = mpActivity.GetStatic<AndroidJavaObject>("ctx"))
                        {
                            ctx.Call("hideplusOneButton", new object[] {true});
                        }
                   }

		}
    }
    private void UpdateTime(){
		
        currentTime         += Time.deltaTime;
    }
    //-----------------------------------------------
    //					MENU
    //-----------------------------------------------
    public void Clicked_Play(){
		
		// Acts only from the main menu. It swaps to the loading panel and sets LOAD_MENU, so other
		// menu buttons and Escape are ignored. It also resets the wave counters (current 0,
		// switching to 1) and sets showTutOnce.
		if(currentMenu == MAIN_MENU)
		{
	        NGUITools.SetActive(gameObject_MainMenu  , false);
	        NGUITools.SetActive(gameObject_LoadMenu  , true);
			
			Controller_StaticValues.showTutOnce = true;
			
	        currentMenu             = LOAD_MENU;
	
	        Controller_StaticValues.currentWave     = 0;
	        Controller_StaticValues.switchToWave    = 1;
	
	        // Invoke delays the scene load by 0.5 s, so the loading panel is displayed before
	        // Application.LoadLevel runs.
	        Invoke("LoadGarage" , 0.5f);
		}
    }
    private void LoadGarage(){
		
        Application.LoadLevel("Scene_Garage");
    }
	
	 public void Clicked_Facebook(){
        
          // Reads the sign-in state once, and both tests below use that value, so exactly one of
          // them runs: sign in when signed out, otherwise open the leaderboards.
          using(AndroidJavaClass mpActivity = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
          {
                     using( AndroidJavaObject ctx = mpActivity.GetStatic<AndroidJavaObject>("ctx"))
                     {
                          is_login = ctx.Call<bool>("isLogin");
                     }
          }

          if( !is_login )
          {

                using(AndroidJavaClass mpActivity = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
               {
                     using( AndroidJavaObject ctx = mpActivity.GetStatic<AndroidJavaObject>("ctx"))
                     {
                           ctx.Call("onSignInButtonClicked");
                     }
                }
          }

          if( is_login )
          { 
               using(AndroidJavaClass mpActivity = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
               {
                      using( AndroidJavaObject ctx = mpActivity.GetStatic<AndroidJavaObject>("ctx"))
                      {
                                  ctx.Call("onShowLeaderboardsRequested");
                      }
               }
          }

    }
	
	public void Clicked_Share(){
		     // Hands a fixed share text to the activity's ShareOption and discards the string it
		     // returns.
		     using(AndroidJavaClass mpActivity = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
           {
                   using( AndroidJavaObject ctx = mpActivity.GetStatic<AndroidJavaObject>("ctx"))
                   {
                        ctx.Call<string>("ShareOption", new object[]{" check it out 'City Furious Driver' -http://play.google.com/store/apps/details?id=games.racing.cd3"});
                   } 
            } 
    }
	
	 public void Clicked_ShowTutorial(){
	        // The toggle works only on the help panel. The new state goes to the showTut flag, the
	        // tick mark and the PlayerPrefs key showTut2 (1 shown, 0 hidden).
	        if(currentMenu == HELP_MENU)
			{
				if(Controller_StaticValues.showTut)
				{
					Controller_StaticValues.showTut = false;
					NGUITools.SetActive(tickMark, false);
					PlayerPrefs.SetInt("showTut2", 0);
				}
				else
				{
					Controller_StaticValues.showTut = true;
					NGUITools.SetActive(tickMark, true);
					PlayerPrefs.SetInt("showTut2", 1);
				}
			}
    }
	
    public void Clicked_CurrentButton(){
	        // Runs the action of the option in the centre slot. Each target repeats its own
	        // MAIN_MENU check except Clicked_Sound, which has none.
	        if(currentMenu == MAIN_MENU)
			{
				
				switch (currentOptionButton) 
				{
				 case 1:
					  Clicked_About();
					 break; 
				 case 2:
					 Clicked_Play();
					 break; 
				 case 3:
					 Clicked_Sound();
					 break; 
				 case 4:
					 Clicked_Achievment();
					 break;
				 case 5:
					 Clicked_License();
					 break;
				 case 6:
					 Clicked_Help();
					 break; 
				}
			}
    }
//---------Achievment------------
    public void Clicked_Achievment(){
	        // Opens the achievement panel with the default hint text, then has
	        // Controller_AchieManager run OpenAchie.
	        if(currentMenu == MAIN_MENU)
			{
				NGUITools.SetActive(gameObject_MainMenu  , false);
				NGUITools.SetActive(gameObject_AchieMenu , true);
				currentMenu = ACHI_MENU;
			
				SetDefaultText_Achie();
			
				GameObject.Find("Controller_AchieManager").transform.GetComponent<Controller_AchieManager>().OpenAchie();
			}
    }
//---------Sound-----------
    public void Clicked_Sound(){
		// Flips isSound between 0 and TRUE and stops or plays the music source to match.
		// Controller_StaticValues then persists the value through SetPrefab_isSound before the
		// icon is redrawn. There is no currentMenu check, so this works from any panel.
		if(Controller_StaticValues.isSound == Controller_StaticValues.TRUE)
		{
			Controller_StaticValues.isSound = 0;
			GameObject.Find("Controller_StaticValues").audio.Stop();
		}
		else
		{
			Controller_StaticValues.isSound = Controller_StaticValues.TRUE;
			GameObject.Find("Controller_StaticValues").audio.Play();
		}
		GameObject.Find("Controller_StaticValues").GetComponent<Controller_StaticValues>().SetPrefab_isSound();
		if(Controller_StaticValues.isSound == Controller_StaticValues.TRUE)
		{
			sound.spriteName = "Sound On";
		}
		else
		{
			sound.spriteName = "no-sound";
		}
    }
//---------License-----------
    public void Clicked_License(){
		// Starts at page 1 and asks Controller_AchieManager for the licence count before drawing.
		if(currentMenu == MAIN_MENU)
		{
          	NGUITools.SetActive(gameObject_MainMenu  , false);
         	NGUITools.SetActive(gameObject_LicenseMenu   , true);
			currentMenu = LICE_MENU;
			currentLicenceShow = 1;
			totalLicence = GameObject.Find ("Controller_AchieManager").transform.GetComponent<Controller_AchieManager>().GetLice();
			ShowLicence();
		}
    }
    public void Clicked_NextLicence(){
		if(currentMenu == LICE_MENU)
		{
			// Steps one page forward, clamped at 9. On page 9 a click keeps 9 and only redraws.
			currentLicenceShow++;
			if(currentLicenceShow > 9)
			{
				currentLicenceShow = 9;
			}
			ShowLicence();
		}
    }
    public void Clicked_PrevLicence(){
		if(currentMenu == LICE_MENU)
		{
			// Page 1 minus one gives byte 0, which the clamp returns to 1.
			currentLicenceShow--;
			if(currentLicenceShow < 1)
			{
				currentLicenceShow = 1;
			}
			ShowLicence();
		}
    }
    private void ShowLicence(){
		// Activates child Lic_<i> for the current page only and deactivates the others among
		// Lic_1..Lic_9. When the page number is within totalLicence, its Background child is
		// hidden. For example, with totalLicence 3, pages 1-3 hide it and pages 4-9 leave it as it
		// is. Children are found by name on every call, so all nine must exist.
		for(int i=1; i< 10; i++)
		{
			if(currentLicenceShow == i)
			{
				NGUITools.SetActive(gameObject_LicenseMenu.transform.FindChild("Lic_"+i).gameObject, true);
				
				if(totalLicence >= currentLicenceShow)
					NGUITools.SetActive(gameObject_LicenseMenu.transform.FindChild("Lic_"+i).transform.FindChild("Background").gameObject, false);
			}
			else
			{
				NGUITools.SetActive(gameObject_LicenseMenu.transform.FindChild("Lic_"+i).gameObject, false);
			}
		}
    }
//---------About-----------    
    public void Clicked_About(){
		// Swaps the main panel for the About panel, only from the main menu.
		if(currentMenu == MAIN_MENU)
		{
         	NGUITools.SetActive(gameObject_MainMenu  , false);
         	NGUITools.SetActive(gameObject_AboutMenu , true);
			currentMenu = ABOUT_MENU;
		}
    }
//---------Help-----------  
    public void Clicked_Help(){
		// Swaps the main panel for the Help panel, where the tutorial toggle becomes active.
		if(currentMenu == MAIN_MENU)
		{
              NGUITools.SetActive(gameObject_MainMenu  , false);
              NGUITools.SetActive(gameObject_HelpMenu  , true);
			  currentMenu = HELP_MENU;
		}
    }
    //------------------------<Back>-------------------------------
    public void Clicked_Back(){
		
		// Routes a generic back press to the handler for the current panel. EXIT_MENU and
		// LOAD_MENU have no case, so the press does nothing there.
		switch (currentMenu) 
		{
		case MAIN_MENU:
			   Clicked_Back_MainMenu();
			break;
		case ACHI_MENU:
			   Clicked_Back_AchieMenu();
			break;
		case ABOUT_MENU:
			   Clicked_Back_AboutMenu();
			break;
		case LICE_MENU:
			   Clicked_Back_LiceMenu();
			break;
		case HELP_MENU:
			   Clicked_Back_HelpMenu();
			break;
		}
		
    }
    public void Clicked_Back_MainMenu(){
		
    }
    public void Clicked_Back_AboutMenu(){
		// Each back handler checks its own state first, so a call from the wrong panel changes
		// nothing. It then swaps back to the main panel and sets MAIN_MENU.
		if(currentMenu == ABOUT_MENU)
		{
			NGUITools.SetActive(gameObject_AboutMenu  , false);
			NGUITools.SetActive(gameObject_MainMenu   , true);
			currentMenu = MAIN_MENU;
		}
    }
    public void Clicked_Back_AchieMenu(){
		if(currentMenu == ACHI_MENU)
		{
        	NGUITools.SetActive(gameObject_AchieMenu  , false);
        	NGUITools.SetActive(gameObject_MainMenu   , true);
			currentMenu = MAIN_MENU;
		}
    }
    public void Clicked_Back_LiceMenu(){
		if(currentMenu == LICE_MENU)
		{
        	NGUITools.SetActive(gameObject_LicenseMenu , false);
        	NGUITools.SetActive(gameObject_MainMenu    , true);
			currentMenu = MAIN_MENU;
		}
    }
    public void Clicked_Back_HelpMenu(){
		if(currentMenu == HELP_MENU)
		{
			NGUITools.SetActive(gameObject_HelpMenu  , false);
			NGUITools.SetActive(gameObject_MainMenu  , true);
			currentMenu = MAIN_MENU;
		}
    }

    //------------------------<Detail>-----------------------------
    private void SetDefaultText_Achie(){
		
        // Hint shown each time the achievement panel opens, replacing any detail left from an
        // earlier visit.
        achievementDetail.text      = "Press Any Achievment to see details. ";
    }
    /// <summary>
    /// Clicked_Achieve_1 through 16 each write one fixed title and goal into the detail label,
    /// overwriting the previous text.
    /// </summary>
    public void Clicked_Achieve_1(){
		
        achievementDetail.text      = "SMART RIDER - Travel 1000 km";
    }
    public void Clicked_Achieve_2(){
		
        achievementDetail.text      = "CRAZY RUNNER - Travel 10,000 km";
    }
    public void Clicked_Achieve_3(){
		
        achievementDetail.text      = "AMAZING RUN - Travel 50,000 km";
    }
    public void Clicked_Achieve_4(){
		
        achievementDetail.text      = "DOWNTOWN CHASER - Travel 1,00,000 km";
    }
    public void Clicked_Achieve_5(){
		
        achievementDetail.text      = "LITTLE WRECKER - Make 50 Car Crashes";
    }
    public void Clicked_Achieve_6(){
		
        achievementDetail.text      = "ROAD SLAMMER - Make 100 Car Crashes";
    }
    public void Clicked_Achieve_7(){
		
        achievementDetail.text      = "DEMOLISHER - Make 500 Car Crashes";
    }
    public void Clicked_Achieve_8(){
		
        achievementDetail.text      = "DOWNTOWN CRUSHER - Make 1000 Car Crashes";
    }
    public void Clicked_Achieve_9(){
		
        achievementDetail.text      = "FIRST MEAT - Make 10 Successful Customer Drop.";
    }
    public void Clicked_Achieve_10(){
		
        achievementDetail.text      = "TOWN TRAVELLER - Make 50 Successful Customer Drop.";
    }
    public void Clicked_Achieve_11(){
		
        achievementDetail.text      = "PEOPLES' CHOICE - Make 500 Successful Customer Drop.";
    }
    public void Clicked_Achieve_12(){
		
        achievementDetail.text      = "DOWNTOWN CHAUFFEUR - Make 1000 Successful Customer Drop.";
    }
    public void Clicked_Achieve_13(){
		
        achievementDetail.text      = "LAUNCH 800 - Unlock 1st Engine";
    }
    public void Clicked_Achieve_14(){
		
        achievementDetail.text      = "LATINO HEAT - Unlock 2nd Engine";
    }
    public void Clicked_Achieve_15(){
		
        achievementDetail.text      = "BULL DOG - Unlock 3rd Engine";
    }
    public void Clicked_Achieve_16(){
		
        achievementDetail.text      = "HOT STREAK - Unlock 4th Engine";
    }
   //--------------------<NEXT/PREV>-----------------------------
    public void Clicked_Prev(){
		// The Prev and Next buttons rotate the carousel only on the main panel.
		if(currentMenu == MAIN_MENU)
		{
			DecOption();
		}
    }
    public void Clicked_Next(){
		if(currentMenu == MAIN_MENU)
		{
			IncOption();
		}
    }
    //-----------------------UPDATE BUTTON TEXTURES ----------------------------
    private void ChangeTexture(){
		
		// Sets the centre sprite from currentOptionButton. Option 3 picks the on or off sound icon
		// from isSound.
		switch (currentOptionButton) 
		{
		
		case 1:
			button_Current.transform.GetComponent<UISprite>().spriteName  = "About us";
			break;
		case 2:
			button_Current.transform.GetComponent<UISprite>().spriteName  = "play";
			break;
		case 3:
			if(Controller_StaticValues.isSound == Controller_StaticValues.TRUE)
			{
				button_Current.transform.GetComponent<UISprite>().spriteName  = "Sound On";
			}
			else
			{
				button_Current.transform.GetComponent<UISprite>().spriteName  = "no-sound";
			}
			break;
		case 4:
			button_Current.transform.GetComponent<UISprite>().spriteName  = "Achivement";
			break;
		case 5:
			button_Current.transform.GetComponent<UISprite>().spriteName  = "Licence";
			break;
		case 6:
			button_Current.transform.GetComponent<UISprite>().spriteName  = "Help";
			break;
		}
		
		// Enables only the Detail_<index> sprite under Button_Current that matches the centre
		// option and disables the other five. Each one is looked up by full path.
		for(int index = 1; index < 7; index++)
		{

			if(currentOptionButton == index)
			{
				GameObject.Find("UI Root/MainMenu/Butons_MainMenu/Button_Current/Detail_"+index).transform.GetComponent<UISprite>().enabled = true;
			}
			else
			{
				GameObject.Find("UI Root/MainMenu/Butons_MainMenu/Button_Current/Detail_"+index).transform.GetComponent<UISprite>().enabled = false;
			}
		}
		
		// The same index-to-sprite mapping is applied to the left and right neighbours.
		switch (prevOptionButton) 
		{
		case 1:
			button_Prev.transform.GetComponent<UISprite>().spriteName  = "About us";
			break;
		case 2:
			button_Prev.transform.GetComponent<UISprite>().spriteName  = "play";
			break;
		case 3:
			if(Controller_StaticValues.isSound == Controller_StaticValues.TRUE)
			{
				button_Prev.transform.GetComponent<UISprite>().spriteName  = "Sound On";
			}
			else
			{
				button_Prev.transform.GetComponent<UISprite>().spriteName  = "no-sound";
			}
			break;
		case 4:
			button_Prev.transform.GetComponent<UISprite>().spriteName  = "Achivement";
			break;
		case 5:
			button_Prev.transform.GetComponent<UISprite>().spriteName  = "Licence";
			break;
		case 6:
			button_Prev.transform.GetComponent<UISprite>().spriteName  = "Help";
			break;
		}
		
		switch (nextOptionButton) 
		{
		case 1:
			button_Next.transform.GetComponent<UISprite>().spriteName  = "About us";
			break;
		case 2:
			button_Next.transform.GetComponent<UISprite>().spriteName  = "play";
			break;
		case 3:
			if(Controller_StaticValues.isSound == Controller_StaticValues.TRUE)
			{
				button_Next.transform.GetComponent<UISprite>().spriteName  = "Sound On";
			}
			else
			{
				button_Next.transform.GetComponent<UISprite>().spriteName  = "no-sound";
			}
			break;
		case 4:
			button_Next.transform.GetComponent<UISprite>().spriteName  = "Achivement";
			break;
		case 5:
			button_Next.transform.GetComponent<UISprite>().spriteName  = "Licence";
			break;
		case 6:
			button_Next.transform.GetComponent<UISprite>().spriteName  = "Help";
			break;
		}
		// Replays the Button animation on the centre slot after every rotation.
		button_Current.animation.Play("Button");
    }
	
	private void IncOption(){
		
        // Rotates forward: the old centre becomes prev, next becomes centre, and next advances
        // with wrap. With prev 4, current 5, next 6, next++ gives 7, which is over 6 and wraps to
        // 1, so the result is 5, 6, 1.
        prevOptionButton    = currentOptionButton;
        currentOptionButton = nextOptionButton;

        nextOptionButton++;
        if ( nextOptionButton > totalOptionButton )
             nextOptionButton = 1;
        ChangeTexture();

    }
	
	private void DecOption(){
		
        // Mirror of IncOption: the old centre becomes next, prev becomes centre, and prev steps
        // back, with 0 wrapping to totalOptionButton. From 1, 2, 3 this gives prev 6, current 1,
        // next 2.
        nextOptionButton            = currentOptionButton;
        currentOptionButton         = prevOptionButton;

        prevOptionButton--;
        if ( prevOptionButton < 1 )
            prevOptionButton  = totalOptionButton;
        ChangeTexture();
    }
	
	private void InputHandler(){
       
        if(Input.touchCount > 0 && Input.touchCount < 1)
        {
            Touch touch = Input.GetTouch(0);
			
            switch(touch.phase)
            {
                //------------MouseDown---------------------------------
                case TouchPhase.Began:

                    touch_StartPos      = touch.position;
                    touch_StartTime     = currentTime;
                    break;
                //------------Mouse Up---------------------------------
                case TouchPhase.Ended:
                    
					touch_EndPos        = touch.position;
                    touch_EndTime       = currentTime;
                    MakeCalculation();
                    break;
            }
        }

        // A mouse press records the start position and time; on release the end is recorded and
        // MakeCalculation runs.
        if ( Input.GetMouseButtonDown( 0 ) )
        {
            touch_StartPos      = Input.mousePosition;
            touch_StartTime     = currentTime;
        }
        else
        if ( Input.GetMouseButtonUp( 0 ) )
        {
            touch_EndPos        = Input.mousePosition;

            touch_EndTime       = currentTime;

            MakeCalculation();
        }
    }
	
	private void MakeCalculation(){
		
        // Only horizontal distance counts. A drag farther left than the threshold advances the
        // carousel via IncOption, and one farther right goes back via DecOption. With a 108-pixel
        // threshold, a move from x 500 to 350 (-150) calls IncOption, while 500 to 450 (-50) does
        // nothing.
        Vector2 moveDir     = touch_EndPos - touch_StartPos;

        if(moveDir.x < -touchThreshhold_X || moveDir.x > touchThreshhold_X)
        {
            if ( moveDir.x < -touchThreshhold_X )
            {
                 IncOption();
            } else {
                 DecOption();
            }
        }
			

    }
}
