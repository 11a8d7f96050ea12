/*
 * Drives the in-game HUD and menus of a driving game, with its state kept in static fields on
 * Controller_StaticValues (game state, input flags, control and fare choice, timers) that other
 * scripts also read and write. Start hides every panel and opens either the control-option panel
 * or gameplay, depending on the stored isControl_Show flag. Each frame, Update refreshes the speed
 * bars, the timed bonus button, the rotating stat banner and the scale of pressed buttons. Pausing
 * saves and zeroes the car's rigidbody velocities and resuming restores them; restart and main
 * menu reset shared values and then load a scene. Most click handlers first check
 * currentGameState, so a button acts only on its own screen.
 */
using UnityEngine;

/// <summary>
/// The scene must contain objects that the code finds by name: UI Root children for each panel, an
/// object named Car with a Rigidbody, and objects named Controller_StaticValues and
/// Controller_Message.
/// </summary>
public class Controller_GUIController : MonoBehaviour 
{
	//tutorial Available page
	const int tutorialScreen_1 = 1;
	const int tutorialScreen_2 = 2;
	const int tutorialScreen_3 = 3;
	const int tutorialScreen_4 = 4;
	const int tutorialScreen_5 = 5;
	const int tutorialScreen_6 = 6;
	const int tutorialScreen_7 = 7;
	const int tutorialScreen_8 = 8;
	
	//GUI references
	public UISprite speed_leftBar;
	public UISprite speed_rightBar;
	
	/// <summary>
	/// These panels are found by path in Start, not assigned in the inspector, so they are set only
	/// once Start has run.
	/// </summary>
	private GameObject menu_GamePlay;
	private GameObject menu_GamePause;
	private GameObject menu_GameOver;
	private GameObject menu_ControlOption;
	private GameObject menu_FareOption;
	private GameObject messageCentre;
	public GameObject touchControl;
	/// <summary>
	/// Public, but Start overwrites it with the GamePlay child named Stat.
	/// </summary>
	public GameObject showStat;
	/// <summary>
	/// Two placements of the hand brake button; exactly one is shown: handBrake_Mid when
	/// currentControl is 2, handBrake otherwise.
	/// </summary>
	public GameObject handBrake;
	public GameObject handBrake_Mid;
	
	public GameObject bonusButton;
	
	public  GameObject accelerator;
	public  GameObject brake;
	
	//tutorial reference
	public GameObject tutorialParent;
	public GameObject tutorial_1;
	public GameObject tutorial_2;
	public GameObject tutorial_3;
	public GameObject tutorial_4;
	public GameObject tutorial_5;
	public GameObject tutorial_6;
	public GameObject tutorial_7;
	public GameObject tutorial_8;
	public GameObject tutorial_Back;
	public GameObject tutorial_Next;
	/// <summary>
	/// Index of the visible tutorial page, kept within 1 to 8 by the Next and Back handlers.
	/// </summary>
	int currentTutorialScreen;

	/// <summary>
	/// Filled from the Java side in LeaderBoard_Submit_Score just before it decides whether to
	/// submit.
	/// </summary>
	bool is_login;
	
	//temp hold
	Vector3 storedVelocity 		= Vector3.zero;
	Vector3 storedAngVelocity 	= Vector3.zero;
	//For Fare Category
	int currentSelectedFare 	= 1;
	
	//show stat
	float showStatTime 		= 10;
	float showStatTimeGap 	= 10;
	int optionStat			= 1;
	
	/// <summary>
	/// The bonus button appears once currentTime reaches bonusTime; a claim moves bonusTime to the
	/// claim time plus 180, so a claim at 200 brings the next button at 380.
	/// </summary>
	float bonusTime 		= 180;
	float bonusTimeGap 		= 180;
	
	//TickMark
	public GameObject tickMarkTut;
	
	
	// Use this for initialization
	void Start () 
	{
		// Keeps the device screen from dimming during play.
		Screen.sleepTimeout 	= SleepTimeout.NeverSleep;
		
		menu_GamePlay 			= GameObject.Find("UI Root/GamePlay");
		menu_GamePause 			= GameObject.Find("UI Root/GamePause");
		menu_GameOver 			= GameObject.Find("UI Root/GameOver");
		menu_ControlOption		= GameObject.Find("UI Root/menu_ControlOption/Control_Option");
		menu_FareOption 		= GameObject.Find("UI Root/menu_ControlOption/FareOption");
		messageCentre 			= GameObject.Find("UI Root/MessageCentre");
		showStat				= menu_GamePlay.transform.FindChild("Stat").gameObject;

		
		// Every panel is hidden first so that exactly one can be opened below.
		NGUITools.SetActive(menu_GamePlay, false);
		NGUITools.SetActive(menu_GamePause, false);
		NGUITools.SetActive(menu_GameOver, false);
		NGUITools.SetActive(menu_ControlOption, false);
		NGUITools.SetActive(menu_FareOption, false);
		
		NGUITools.SetActive(bonusButton, false);
		
		Controller_StaticValues.currentGameState = EnumGameState.InControlOption;
		
		
		//tutorial setup
		currentTutorialScreen = tutorialScreen_1;
		// All tutorial pages and both navigation buttons start hidden; SwitchTutorialScreen shows
		// the right ones when the tutorial runs.
		NGUITools.SetActive(tutorial_1, false);
		NGUITools.SetActive(tutorial_1, false);	
		NGUITools.SetActive(tutorial_2, false);	
		NGUITools.SetActive(tutorial_3, false);	
		NGUITools.SetActive(tutorial_4, false);	
		NGUITools.SetActive(tutorial_5, false);	
		NGUITools.SetActive(tutorial_6, false);	
		NGUITools.SetActive(tutorial_7, false);	
		NGUITools.SetActive(tutorial_8, false);	
		NGUITools.SetActive(tutorial_Back, false);	
		NGUITools.SetActive(tutorial_Next, false);	
		
		// Both tutorial flags are cleared here, before the check below reads them.
		Controller_StaticValues.showTut 		= false;
		Controller_StaticValues.showTutOnce 	= false;
		
		
		
		
		// The tutorial path needs both flags true; otherwise the code goes straight to the control
		// panel or to gameplay.
		if(Controller_StaticValues.showTut && Controller_StaticValues.showTutOnce == true)
		{
			Controller_StaticValues.showTutOnce	= false;
			SwitchTutorialScreen();
		}			
		else
		{
			NGUITools.SetActive(tutorialParent, false);
			
			// An isControl_Show of 1 shows the control-choice panel before play; Clicked_DontShow
			// toggles it and saves it in PlayerPrefs.
			if(Controller_StaticValues.isControl_Show == 1)
			{
				NGUITools.SetActive(menu_ControlOption, true);
				Controller_StaticValues.currentGameState = EnumGameState.InControlOption;
				ChangeControls();
				ChangeDontShow();
			}
			else
			{
				NGUITools.SetActive(menu_FareOption, false);
				NGUITools.SetActive(menu_GamePlay, true);
				Controller_StaticValues.currentGameState = EnumGameState.Playing;
				ChangeControls();
				
				// currentControl 2 is the joystick mode set by Clicked_JoyStick, which takes the
				// middle hand brake placement.
				if(Controller_StaticValues.currentControl == 2)
				{
					NGUITools.SetActive(handBrake, false);
					NGUITools.SetActive(handBrake_Mid, true);
				}
				else
				{
					NGUITools.SetActive(handBrake, true);
					NGUITools.SetActive(handBrake_Mid, false);
				}
			}
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
		UpdateSpeedoMeter();
		
		// The GetActive test keeps this from reactivating the button every frame while it is
		// already shown.
		if(Controller_StaticValues.currentGameState == EnumGameState.Playing && Controller_StaticValues.currentTime >= bonusTime && NGUITools.GetActive(bonusButton) == false)
		{
			NGUITools.SetActive(bonusButton, true);
		}
		
		// This check does not test the game state, so the banner also rotates while paused or on
		// game over.
		if(Controller_StaticValues.currentTime >= showStatTime)
		{
			// The next change is scheduled from the current time, not from the old threshold, so a
			// late frame does not build up a backlog: a currentTime of 10.3 gives the next change
			// at 20.3.
			showStatTime = Controller_StaticValues.currentTime + showStatTimeGap;
			switch(optionStat)
			{
				case 1:
					showStat.transform.FindChild("header").transform.GetComponent<UILabel>().text 	= "Total Distance";
					showStat.transform.FindChild("data").transform.GetComponent<UILabel>().text 	= Controller_StaticValues.totalDistance.ToString();
					optionStat++;
					break;
				case 2:
					showStat.transform.FindChild("header").transform.GetComponent<UILabel>().text 	= "Total Crash";
					showStat.transform.FindChild("data").transform.GetComponent<UILabel>().text 	= Controller_StaticValues.totalCrash.ToString();
					optionStat++;
					break;
				case 3:
					showStat.transform.FindChild("header").transform.GetComponent<UILabel>().text 	= "Total Delivery";
					showStat.transform.FindChild("data").transform.GetComponent<UILabel>().text 	= Controller_StaticValues.totalDelivery.ToString();
					optionStat		= 1;
					break;
			}
			
			showStat.animation.Play("ShowStat");
			
			// SetPrefabs_All on the shared controller is also called at each banner change.
			GameObject.Find("Controller_StaticValues").transform.GetComponent<Controller_StaticValues>().SetPrefabs_All();

		}
		
		// Escape, the Android back key, pauses only while playing.
		if(Input.GetKeyDown(KeyCode.Escape) && Controller_StaticValues.currentGameState == EnumGameState.Playing)
		{
			Clicked_Pause();
		}
		
		// Pressed controls are drawn at 1.1 times their size as feedback; the flags come from the
		// onPress and onRelease handlers below.
		if(Controller_StaticValues.isAccPressed)
			accelerator.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
		else
			accelerator.transform.localScale = new Vector3(1f, 1f, 1f);
	
		if(Controller_StaticValues.isBrakePressed)
			brake.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
		else
			brake.transform.localScale = new Vector3(1f, 1f, 1f);	
		
		
		if(Controller_StaticValues.isHBPressed)
		{
			handBrake.transform.localScale 			= new Vector3(1.1f, 1.1f, 1.1f);
			handBrake_Mid.transform.localScale 		= new Vector3(1.1f, 1.1f, 1.1f);
		}
		else
		{
			handBrake.transform.localScale 		= new Vector3(1f, 1f, 1f);
			handBrake_Mid.transform.localScale 	= new Vector3(1f, 1f, 1f);
		}
		
	}
	
	/// <summary>
	/// Each press and release pair sets a shared flag true or false; Update reads the flags to
	/// scale the buttons, and Clicked_Pause and Clicked_Restart clear all three.
	/// </summary>
	public void onPress_Acc()
	{
		Controller_StaticValues.isAccPressed	= true;
	}
	
	public void onRelease_Acc()
	{
		Controller_StaticValues.isAccPressed	= false;
	}
	
	public void onPress_Brake()
	{
		Controller_StaticValues.isBrakePressed	= true;
	}
	
	public void onRelease_Brake()
	{
		Controller_StaticValues.isBrakePressed	= false;
	}
		public void onPress_HB()
	{
		Controller_StaticValues.isHBPressed	= true;
	}
	
	public void onRelease_HB()
	{
		Controller_StaticValues.isHBPressed	= false;
	}
	
	public void UpdateSpeedoMeter()
	{
		// Current speed as a fraction of the top value, so a carSpeed of 30 against 60 fills both
		// bars to 0.5.
		float speedPercent		= Controller_StaticValues.carSpeed / Controller_StaticValues.carSpeed_TopTemp;
		speed_leftBar.fillAmount = speedPercent;
		speed_rightBar.fillAmount = speedPercent;
	}
	
	public void Clicked_BonusButton()
	{
		// A claim counts only during play. It restarts the bonus timer, hides the button and adds
		// 10 money.
		if(Controller_StaticValues.currentGameState == EnumGameState.Playing)
		{
			bonusTime = Controller_StaticValues.currentTime + bonusTimeGap;
			NGUITools.SetActive(bonusButton, false);
			
			Controller_StaticValues.currentMoney	+= 10;
			// The money prompt is set only when none is showing, so a prompt already on screen
			// keeps its value while the money is still added.
			if(Controller_StaticValues.showMoneyPrompt == false)
			{
				Controller_StaticValues.moneyPromptValue = 10;
				Controller_StaticValues.showMoneyPrompt = true;
			}	
		}
	}
	
	public void Clicked_Pause()
	{
		// The game state changes first so that ChangeControls below updates the pause panel's
		// control markers.
		if(Controller_StaticValues.currentGameState == EnumGameState.Playing)
		{
			Controller_StaticValues.currentGameState = EnumGameState.Paused;
			NGUITools.SetActive(menu_GamePlay, false);
			NGUITools.SetActive(menu_GamePause, true);
			
			//Stop Car
			GameObject carObj 						= GameObject.Find ("Car");

			// Velocities must be stored before they are zeroed, or Resume would restore zero.
			storedVelocity 							= carObj.rigidbody.velocity;
			storedAngVelocity 						= carObj.rigidbody.angularVelocity;
			
			carObj.rigidbody.velocity 				= Vector3.zero;
			carObj.rigidbody.angularVelocity 		= Vector3.zero;
			
			// Held inputs are cleared so that no button stays logically pressed after the touch UI
			// is hidden.
			Controller_StaticValues.isAccPressed 	= false;
			Controller_StaticValues.isBrakePressed 	= false;
			Controller_StaticValues.isHBPressed 		= false;
		
			ChangeControls();
		}
	}
	
	public void Clicked_Resume()
	{
		if(Controller_StaticValues.currentGameState == EnumGameState.Paused)
		{
			NGUITools.SetActive(menu_GamePause, false);
			NGUITools.SetActive(menu_GamePlay, true);
			
			//Resume Car Movement
			GameObject carObj 					= GameObject.Find ("Car");
			// The car continues with the motion it had at the moment of pausing.
			carObj.rigidbody.velocity 			= storedVelocity;
			carObj.rigidbody.angularVelocity 	= storedAngVelocity;			
			storedVelocity 						= Vector3.zero;
			storedAngVelocity 					= Vector3.zero;
			
			Controller_StaticValues.currentGameState = EnumGameState.Playing;
			
			// The hand brake placement is chosen again from currentControl, which may have changed
			// in the pause panel.
			if(Controller_StaticValues.currentControl == 2)
			{
				NGUITools.SetActive(handBrake, false);
				NGUITools.SetActive(handBrake_Mid, true);
			}
			else
			{
				NGUITools.SetActive(handBrake, true);
				NGUITools.SetActive(handBrake_Mid, false);
			}
		}
	}
	
	public void Clicked_Restart()
	{
		// Restart works only from pause or game over. It resets shared run values and then reloads
		// the game scene after a delay.
		if(Controller_StaticValues.currentGameState == EnumGameState.Paused || Controller_StaticValues.currentGameState == EnumGameState.GameOver)
		{
			Controller_StaticValues.carGear = 0;
			Controller_StaticValues.currentTime 		= 0;
			Controller_StaticValues.isCarHasCust 		= false;
			Controller_StaticValues.whatIsCarDoing 		= EnumCarDoing.Idle;
			
			//Change State
			NGUITools.SetActive(menu_GamePause, false);
			NGUITools.SetActive(menu_GameOver, false);
			
			//Reset Level
			GameObject.Find("Controller_StaticValues").transform.GetComponent<Controller_StaticValues>().SetPrefabs_All();
			// The run begins again at start point group 0.
			Controller_StaticValues.currentStartPoint_Group			= 0;
				
			//Stop Car
			GameObject.Find("Car").transform.rigidbody.velocity 		= Vector3.zero;
			GameObject.Find("Car").transform.rigidbody.angularVelocity 	= Vector3.zero;
			Controller_StaticValues.isAccPressed 				= false;
			Controller_StaticValues.isBrakePressed 				= false;
						Controller_StaticValues.isHBPressed 					= false;
			Controller_StaticValues.showScorePrompt				= false;
			Controller_StaticValues.showTimerPrompt				= false;
			Controller_StaticValues.showMoneyPrompt				= false;
			Controller_StaticValues.scorePromptValue			= 0;
			Controller_StaticValues.timerPromptValue			= 0;
			Controller_StaticValues.moneyPromptValue			= 0;
			Controller_StaticValues.currentWave					= 0;
			// The run restarts at wave 0 with switchToWave set to 1.
			Controller_StaticValues.switchToWave				= 1;
			Controller_StaticValues.currentCustomerCount		= 0;
			
			// The scene reload is delayed by one second through Invoke; the game state is not
			// changed here, so it stays Paused or GameOver until ChangePosition loads Scene_Game.
			Invoke("ChangePosition", 1);
		}
	}
	
	void ChangePosition()
	{
			Application.LoadLevel ("Scene_Game");
	}
	
	public void Clicked_MainMenu()
	{
		// Only the pause panel is hidden here. The state becomes TitleScreen, shared run values
		// are reset, and Scene_MainMenu is loaded on both branches.
		if(Controller_StaticValues.currentGameState == EnumGameState.Paused || Controller_StaticValues.currentGameState == EnumGameState.GameOver)
		{
			//Change State
			NGUITools.SetActive(menu_GamePause, false);
			
			Controller_StaticValues.currentGameState 	= EnumGameState.TitleScreen;
			
			Controller_StaticValues.whatIsCarDoing 		= EnumCarDoing.Idle;
			Controller_StaticValues.isCarHasCust 		= false;
			
			//Reset Level
			GameObject.Find("Controller_StaticValues").transform.GetComponent<Controller_StaticValues>().SetPrefabs_All();
			
			Controller_StaticValues.carSpeed 			= 0;
			Controller_StaticValues.currentTime 		= 0;
			
			Controller_StaticValues.showScorePrompt		= false;
			Controller_StaticValues.showTimerPrompt		= false;
			Controller_StaticValues.showMoneyPrompt		= false;
			Controller_StaticValues.scorePromptValue	= 0;
			Controller_StaticValues.timerPromptValue	= 0;
			Controller_StaticValues.moneyPromptValue	= 0;
			// The round time limit goes back to 500 for the next game.
			Controller_StaticValues.currentRound_TimeLimit= 500;
			Controller_StaticValues.currentCustomerCount		= 0;
			
			// When Controller_Main asks for it, highScore goes to the leaderboard first, and
			// LeaderBoard_Submit_Score loads the menu scene itself.
			if(Controller_Main.showHighScorePrompt == true)
			{
				LeaderBoard_Submit_Score(Controller_StaticValues.highScore);
			}
			else
			{
				Application.LoadLevel ("Scene_MainMenu");
			}
		}
	}
	
	/// <summary>
	/// Calls the Android activity's static ctx object through JNI, first to ask isLogin and, when
	/// that returns true, to call submitScoreOnGBoard with the score and the label Best Score; the
	/// using blocks release each Java reference after use.
	/// </summary>
	void LeaderBoard_Submit_Score(int score)
	{
		//Ask if it is user is login


		using (AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("ctx"))
			{
				is_login = jo.Call<bool>("isLogin");
			} 
		}

		if(is_login)
		{
			//Output on Main Panel
			using (AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
			{
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("ctx"))
				{
					jo.Call("submitScoreOnGBoard",score,"Best Score");
				}
			}
		}
		
		
		// The menu scene loads whether or not the user was logged in.
		Application.LoadLevel ("Scene_MainMenu");
	}
	
	public void Clicked_JoyStick()
	{
		// The control mode can be changed only in the pause panel or the control-option panel;
		// Clicked_JoyStick sets mode 2 and Clicked_Tilt mode 1.
		if(Controller_StaticValues.currentGameState == EnumGameState.Paused || Controller_StaticValues.currentGameState == EnumGameState.InControlOption)
		{
			Controller_StaticValues.currentControl		= 2;
			ChangeControls();
		}
	}
	
	public void Clicked_Tilt()
	{
		if(Controller_StaticValues.currentGameState == EnumGameState.Paused || Controller_StaticValues.currentGameState == EnumGameState.InControlOption)
		{
			Controller_StaticValues.currentControl 		= 1;
			ChangeControls();		
		}
	}
	
	public void Clicked_DontShow()
	{
		if(Controller_StaticValues.currentGameState == EnumGameState.InControlOption)
		{
			// Flips isControl_Show between 1 and 0 and saves it under the key isControl_Show, so
			// the choice holds on the next Start.
			if(Controller_StaticValues.isControl_Show == 1)
				Controller_StaticValues.isControl_Show			= 0;
			else
				Controller_StaticValues.isControl_Show			= 1;
	
			PlayerPrefs.SetInt("isControl_Show", Controller_StaticValues.isControl_Show);
			
			ChangeDontShow();
		}
	}
	
	public void Clicked_OkControl()
	{
		// Closes the control panel, starts play, and shows the hand brake placement for the chosen
		// mode.
		if(Controller_StaticValues.currentGameState == EnumGameState.InControlOption)
		{
			NGUITools.SetActive(menu_ControlOption, false);
			NGUITools.SetActive(menu_FareOption, false);
			NGUITools.SetActive(menu_GamePlay, true);
			
			Controller_StaticValues.currentGameState = EnumGameState.Playing;
			
			if(Controller_StaticValues.currentControl == 2)
			{
				NGUITools.SetActive(handBrake, false);
				NGUITools.SetActive(handBrake_Mid, true);
			}
			else
			{
				NGUITools.SetActive(handBrake, true);
				NGUITools.SetActive(handBrake_Mid, false);
			}
		}
	}
	
	public void Clicked_Fare_1()
	{
		// Each fare handler stores a category from 1 to 9 and a fare per delivery (5, 10, 14, 22,
		// 29, 34, 39, 44, 50), marks the choice, and shows a text message; only currentCat and
		// currentCustomerFare go to shared state.
		if(Controller_StaticValues.currentGameState == EnumGameState.InControlOption)
		{
			Controller_StaticValues.currentCat			= 1;
			Controller_StaticValues.currentCustomerFare	= 5;
			currentSelectedFare							= 1;
			
			ChangeFareSelection();
				
			GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Will Get 5$ for each delivery. You will Get 60 Seconds.");
		}
	}
	
	public void Clicked_Fare_2()
	{
		if(Controller_StaticValues.currentGameState == EnumGameState.InControlOption)
		{
			Controller_StaticValues.currentCat			= 2;
			Controller_StaticValues.currentCustomerFare	= 10;
			currentSelectedFare							= 2;
			
			ChangeFareSelection();
				
			GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Will Get 10$ for each delivery. You will Get 90 Seconds. ");
		}
	}
	
	public void Clicked_Fare_3()
	{
		if(Controller_StaticValues.currentGameState == EnumGameState.InControlOption)
		{
			Controller_StaticValues.currentCat			= 3;
			Controller_StaticValues.currentCustomerFare	= 14;
			currentSelectedFare							= 3;
			
			ChangeFareSelection();
				
			GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Will Get 14$ for each delivery. You will Get 120 Seconds. ");
		}
	}
	
	public void Clicked_Fare_4()
	{
		if(Controller_StaticValues.currentGameState == EnumGameState.InControlOption)
		{
			Controller_StaticValues.currentCat			= 4;
			Controller_StaticValues.currentCustomerFare	= 22;
			currentSelectedFare							= 4;
			
			ChangeFareSelection();
				
			GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Will Get 22$ for each delivery. You will Get 150 Seconds.");
		}
	}
	
	public void Clicked_Fare_5()
	{
		if(Controller_StaticValues.currentGameState == EnumGameState.InControlOption)
		{
			Controller_StaticValues.currentCat			= 5;
			Controller_StaticValues.currentCustomerFare	= 29;
			currentSelectedFare							= 5;
			
			ChangeFareSelection();
				
			GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Will Get 29$ for each delivery. You will Get 160 Seconds.");
		}
	}
	
	public void Clicked_Fare_6()
	{
		if(Controller_StaticValues.currentGameState == EnumGameState.InControlOption)
		{
			Controller_StaticValues.currentCat			= 6;
			Controller_StaticValues.currentCustomerFare	= 34;
			currentSelectedFare							= 6;
			
			ChangeFareSelection();
				
			GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Will Get 34$ for each delivery. You will Get 170 Seconds.");
		}
	}
	
	public void Clicked_Fare_7()
	{
		if(Controller_StaticValues.currentGameState == EnumGameState.InControlOption)
		{
			Controller_StaticValues.currentCat			= 7;
			Controller_StaticValues.currentCustomerFare	= 39;
			currentSelectedFare							= 7;
			
			ChangeFareSelection();
				
			GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Will Get 39$ for each delivery. You will Get 180 Seconds.");
		}
	}
	
	public void Clicked_Fare_8()
	{
		if(Controller_StaticValues.currentGameState == EnumGameState.InControlOption)
		{
			Controller_StaticValues.currentCat			= 8;
			Controller_StaticValues.currentCustomerFare	= 44;
			currentSelectedFare							= 8;
			
			ChangeFareSelection();
				
			GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Will Get 44$ for each delivery. You will Get 190 Seconds.");
		}
	}
	
	public void Clicked_Fare_9()
	{
		if(Controller_StaticValues.currentGameState == EnumGameState.InControlOption)
		{
			Controller_StaticValues.currentCat			= 9;
			Controller_StaticValues.currentCustomerFare	= 50;
			currentSelectedFare							= 9;
			
			ChangeFareSelection();
				
			GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Will Get 50$ for each delivery. You will Get 200 Seconds.");
		}
	}
	
	public void Clicked_OkFare()
	{
		// Same path as Clicked_OkControl, but reached from the fare panel.
		if(Controller_StaticValues.currentGameState == EnumGameState.InControlOption)
		{
			NGUITools.SetActive(menu_FareOption, false);
			NGUITools.SetActive(menu_GamePlay, true);
			
			Controller_StaticValues.currentGameState = EnumGameState.Playing;
			
			if(Controller_StaticValues.currentControl == 2)
			{
				NGUITools.SetActive(handBrake, false);
				NGUITools.SetActive(handBrake_Mid, true);
			}
			else
			{
				NGUITools.SetActive(handBrake, true);
				NGUITools.SetActive(handBrake_Mid, false);
			}
		}
	}

	void ChangeFareSelection() 
	{
		// Loops over children fare_1 to fare_9, all of which must exist; the one equal to
		// currentSelectedFare gets its isSelected marker at scale 1, and all others are at zero. A
		// selection of 3 shows only fare_3's marker.
		for(int i=1; i<10; i++)
		{
			if(i == currentSelectedFare)
				menu_FareOption.transform.FindChild("fare_" + i).transform.FindChild("isSelected").transform.localScale	= new Vector3(1,1,1);
			else
				menu_FareOption.transform.FindChild("fare_" + i).transform.FindChild("isSelected").transform.localScale	= Vector3.zero;
		}
	}
	
	void ChangeControls()
	{
		// The state picks which panel's control_1 and control_2 markers are updated; in any other
		// state, such as Playing, only touchControl below changes.
		if(Controller_StaticValues.currentGameState == EnumGameState.Paused)
		{
			for(int i=1; i<3; i++)
			{
				// The entry equal to currentControl gets its isSelected child at scale zero and
				// the other entry at 1; with currentControl 2, control_2's marker is hidden and
				// control_1's is shown.
				if(i == Controller_StaticValues.currentControl)
					menu_GamePause.transform.FindChild("Background_Pause/control_" + i).transform.FindChild("isSelected").transform.localScale	= Vector3.zero;
				else
					menu_GamePause.transform.FindChild("Background_Pause/control_" + i).transform.FindChild("isSelected").transform.localScale	= new Vector3(1,1,1);
			}
		}
		else if(Controller_StaticValues.currentGameState == EnumGameState.InControlOption)
		{
			for(int i=1; i<3; i++)
			{
				if(i == Controller_StaticValues.currentControl)
					menu_ControlOption.transform.FindChild("control_" + i).transform.FindChild("isSelected").transform.localScale	= Vector3.zero;
				else
					menu_ControlOption.transform.FindChild("control_" + i).transform.FindChild("isSelected").transform.localScale	= new Vector3(1,1,1);
			}
		}
		
		
		// The touch controls are shown only in joystick mode 2.
		if(Controller_StaticValues.currentControl == 2)
			NGUITools.SetActive(touchControl, true);
		else
			NGUITools.SetActive(touchControl, false);
			
	}
	
	void ChangeDontShow() 
	{
		// The tick mark is visible when isControl_Show is 0, that is, when the panel is set not to
		// show again.
		if(Controller_StaticValues.isControl_Show == 1)
			menu_ControlOption.transform.FindChild("Button_DontShowAgain/tickMark").transform.localScale	= Vector3.zero;
		else
			menu_ControlOption.transform.FindChild("Button_DontShowAgain/tickMark").transform.localScale	= new Vector3(1,1,1);
	}
	
	public void SetGameOver()
	{
		// Increments the shared full-screen ad counter on gamelogic_engine once for each game
		// over.
		gamelogic_engine.show_fulladscounter++;
		
		// Swaps to the game over panel and stops the car. currentGameState is not set here, though
		// Restart and MainMenu act only in Paused or GameOver.
		NGUITools.SetActive(menu_GamePlay, false);
		NGUITools.SetActive(menu_GameOver, true);
		
		GameObject.Find("Car").transform.rigidbody.velocity 		= Vector3.zero;
		GameObject.Find("Car").transform.rigidbody.angularVelocity 	= Vector3.zero;
	}
	
	public void Clicked_Tutorial_Done()
	{
		// Ends the tutorial the same way Start's non-tutorial branch does, except that the play
		// branch here does not call ChangeControls.
		NGUITools.SetActive(tutorialParent, false);
		
		if(Controller_StaticValues.isControl_Show == 1)
		{
			NGUITools.SetActive(menu_ControlOption, true);
			Controller_StaticValues.currentGameState = EnumGameState.InControlOption;
			ChangeControls();
			ChangeDontShow();
		}
		else
		{
			NGUITools.SetActive(menu_FareOption, false);
			NGUITools.SetActive(menu_GamePlay, true);
			Controller_StaticValues.currentGameState = EnumGameState.Playing;
			
			if(Controller_StaticValues.currentControl == 2)
			{
				NGUITools.SetActive(handBrake, false);
				NGUITools.SetActive(handBrake_Mid, true);
			}
			else
			{
				NGUITools.SetActive(handBrake, true);
				NGUITools.SetActive(handBrake_Mid, false);
			}
		}
	}
	
	public void Clicked_Tutorial_Next()
	{
		// Advances one page; on page 8 no case matches, so the page stays at 8 before the redraw.
		switch(currentTutorialScreen)
		{ 
			case tutorialScreen_1: currentTutorialScreen = tutorialScreen_2;break; 
			case tutorialScreen_2: currentTutorialScreen = tutorialScreen_3;break;
			case tutorialScreen_3: currentTutorialScreen = tutorialScreen_4;break; 
			case tutorialScreen_4: currentTutorialScreen = tutorialScreen_5;break;
			case tutorialScreen_5: currentTutorialScreen = tutorialScreen_6;break; 
			case tutorialScreen_6: currentTutorialScreen = tutorialScreen_7;break;
			case tutorialScreen_7: currentTutorialScreen = tutorialScreen_8;break; 
			
		}
		SwitchTutorialScreen();
	}
	
	public void Clicked_Tutorial_Back()
	{
		// Goes back one page; page 1 stays at 1.
		switch(currentTutorialScreen)
		{ 
			case tutorialScreen_1: break;
			case tutorialScreen_2: currentTutorialScreen = tutorialScreen_1;break; 
			case tutorialScreen_3: currentTutorialScreen = tutorialScreen_2;break;
			case tutorialScreen_4: currentTutorialScreen = tutorialScreen_3;break; 
			case tutorialScreen_5: currentTutorialScreen = tutorialScreen_4;break;
			case tutorialScreen_6: currentTutorialScreen = tutorialScreen_5;break; 
			case tutorialScreen_7: currentTutorialScreen = tutorialScreen_6;break;
			case tutorialScreen_8: currentTutorialScreen = tutorialScreen_7;break; 
		}
		SwitchTutorialScreen();
	}
	
	void SwitchTutorialScreen() 
	{
		// Every page and both navigation buttons are hidden first, so only the current page ends
		// up visible.
		NGUITools.SetActive(tutorial_1, false);
		NGUITools.SetActive(tutorial_2, false);
		NGUITools.SetActive(tutorial_3, false);
		NGUITools.SetActive(tutorial_4, false);
		NGUITools.SetActive(tutorial_5, false);
		NGUITools.SetActive(tutorial_6, false);
		NGUITools.SetActive(tutorial_7, false);
		NGUITools.SetActive(tutorial_8, false);
		
		NGUITools.SetActive(tutorial_Back, false);
		NGUITools.SetActive(tutorial_Next, false);
		
		
		switch(currentTutorialScreen)
		{ 
			case tutorialScreen_1: NGUITools.SetActive(tutorial_1, true);break; 
			case tutorialScreen_2: NGUITools.SetActive(tutorial_2, true);break;
			case tutorialScreen_3: NGUITools.SetActive(tutorial_3, true);break; 
			case tutorialScreen_4: NGUITools.SetActive(tutorial_4, true);break;
			case tutorialScreen_5: NGUITools.SetActive(tutorial_5, true);break; 
			case tutorialScreen_6: NGUITools.SetActive(tutorial_6, true);break;
			case tutorialScreen_7: NGUITools.SetActive(tutorial_7, true);break;
			case tutorialScreen_8: 
				NGUITools.SetActive(tutorial_8, true);
				// The tick mark on the last page mirrors showTut, which Clicked_ShowTutorial
				// toggles.
				if(Controller_StaticValues.showTut)
				{	
					NGUITools.SetActive(tickMarkTut, true);
				}
				else
				{
					NGUITools.SetActive(tickMarkTut, false);
				}
				break; 
		}
		
		
		// The first page shows only Next, the last page shows only Back, and the pages between
		// show both.
		if(currentTutorialScreen == tutorialScreen_1)
		{
			NGUITools.SetActive(tutorial_Back, false);
			NGUITools.SetActive(tutorial_Next, true);
		}
		else if(currentTutorialScreen == tutorialScreen_8)
		{
			NGUITools.SetActive(tutorial_Back, true);
			NGUITools.SetActive(tutorial_Next, false);
		}
		else
		{
			NGUITools.SetActive(tutorial_Back, true);
			NGUITools.SetActive(tutorial_Next, true);
		}
	}
	
	public void Clicked_ShowTutorial()
	{
		// The toggle responds only on page 8, where its tick mark is visible. It flips showTut and
		// saves 1 or 0 under the key showTut2.
		if(currentTutorialScreen == tutorialScreen_8)
		{
			if(Controller_StaticValues.showTut)
			{
				Controller_StaticValues.showTut 	= false;
				NGUITools.SetActive(tickMarkTut, false);
				
				PlayerPrefs.SetInt("showTut2", 0);
			}
			else
			{
				Controller_StaticValues.showTut 	= true;
				NGUITools.SetActive(tickMarkTut, true);
		
				PlayerPrefs.SetInt("showTut2", 1);
			}
		}
				
	}
								
	
}	
