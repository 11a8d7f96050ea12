/*
 * Holds game-wide state as static fields and byte codes that other scripts read and write, and
 * saves part of it through PlayerPrefs. On Awake the object survives scene loads, loads saved
 * values or writes defaults on first run, then sets the scene and state markers. Start and
 * OnApplicationPause turn the attached audio on or off from isSound, and Update counts play time
 * only in the play state. Each SetPrefab method writes one static field back to PlayerPrefs, and
 * SetPrefabs_All writes six of them.
 */
using UnityEngine;

public class Controller_StaticValues : MonoBehaviour 
{
	
	#region Static Vars...
	
	public const byte CAT_A = 1;
	public const byte CAT_B = 2;
	public const byte CAT_C = 3;
	public const byte CAT_D = 4;
	public const byte CAT_E = 5;
	public const byte CAT_F = 6;
	public const byte CAT_G = 7;
	public const byte CAT_H = 8;
	public const byte CAT_I = 9;
	
	/// <summary>
	/// Flags use 1 and 2 instead of 1 and 0, so checks compare against TRUE; any other stored
	/// value, including 0, counts as not TRUE in GetPrefValues, Start and OnApplicationPause.
	/// </summary>
	public const byte TRUE = 1;
	public const byte FALSE = 2;
	
	public const byte GOING_FOR_CUST = 1;
	public const byte GOING_TO_LEAVE_CUST = 2;
	public const byte NOTHING = 3;
	
	public const byte GAME_PLAY = 1;
	public const byte GAME_PAUSE = 2;
	public const byte GAME_IDLE = 3;
	public const byte GAME_OVER = 4;
	public const byte NOT_IN_SCENE = 5;
	
	/// <summary>
	/// 99 lies outside every other byte code range declared here, so it cannot be mistaken for a
	/// real category, state or rating.
	/// </summary>
	public const byte NONE = 99;
	
	public const byte EXCELLENT = 1;
	public const byte VERY_GOOD = 2;
	public const byte GOOD = 3;
	public const byte NORMAL = 4;
	public const byte POOR = 5;
	public const byte VERY_POOR = 6;
	
	
	public const int SCENE_MAIN_MENU = 1;
	public const int SCENE_GARAGE = 2;
	public const int SCENE_GAME = 3;
	public const int SCENE_ENGINE = 4;
	
	#endregion
	
	
	#region Data Points ...
	
	public static byte Points_A;
	/// <summary>
	/// Points_A takes the default 0, so A through L map to 0 through 11.
	/// </summary>
	public static byte Points_B = 1;
	public static byte Points_C = 2;
	public static byte Points_D = 3;
	public static byte Points_E = 4;
	public static byte Points_F = 5;
	public static byte Points_G = 6;
	public static byte Points_H = 7;
	public static byte Points_I = 8;
	public static byte Points_J = 9;
	public static byte Points_K = 10;
	public static byte Points_L = 11;
	
	#endregion
	
	
	#region Data Flow Vars ..
	public static int currentCat = CAT_A;
	public static byte currentGap = 1;
	public static int currentDirection = 2;
	/// <summary>
	/// These are static fields, not consts, so they can be reassigned at runtime. The default
	/// currentDirection of 2 matches DIR_RIGHT, but GetPrefValues sets it to 1 (DIR_LEFT) on first
	/// run or to the saved value.
	/// </summary>
	public static byte DIR_LEFT = 1;
	public static byte DIR_RIGHT = 2;
	public static int currentEndPoint_Group = 1;
	public static bool showScorePrompt;
	public static bool showTimerPrompt;
	public static bool showMoneyPrompt;
	public static float scorePromptValue;
	public static float timerPromptValue;
	public static float moneyPromptValue;
	public static byte whatIsCarDoing = NOTHING;
	public static bool isCarHasCust;
	public static int currentCarState;
	/// <summary>
	/// Awake resets this to NOT_IN_SCENE, and Update adds to currentTime only while it equals
	/// GAME_PLAY.
	/// </summary>
	public static byte currentGameState = NOT_IN_SCENE;
	public static byte switchToGameState = GAME_IDLE;
	public static int totalLicence = 1;
	public static int currentMoney;
	public static int currentScore;
	public static bool isAccPressed;
	public static bool isBrakePressed;
	public static bool isHBPressed;
	public static float carSpeed;
	public static int carGear;
	public static int isSound;
	public static float currentTime;
	public static float currentRound_TimeLimit = 1f; //in min
	public static float current_TimeLimit = 1f; //in min
	public static float carSpeed_Top = 150;
	public static float carSTEER_Min = 10;
	public static float carSTEER_Max = 15;
	public static float carSpeed_TopTemp = 150;
	public static int carTexture = 1;
	public static int tyreTexture = 1;
	public static int currentLoadedScene = SCENE_GAME;
	public static int totalCrash;
	public static int currentCustomerFare = 5;
	public static int totalDistance;
	public static int totalDelivery;
	public static int totalTime;
	public static int totalCarValue = 1;
	public static int totalCarHealth = 100;
	public static int isControl_Show = 1;
	public static bool showTut = true;
	public static int showTut2 = 1;
	public static bool showTutOnce = true;
	public static int currentControl = 1;
	#endregion
	
	private float LiceCheckTime;
	private float LiceCheckTime_Gap = 5f;
	public static int currentStartPoint_Group;
	public static int currentStartPoint;
	public static int currentEndPoint;
	
	#region Record Vars ..
	public static int currentCustomerCount;
	public static int maxCustomerCount = 3;
	public static int currentWave;
	public static int switchToWave = 1;
	public static int currentCarToLoad = 1;
	public static int smallRangePickCount;
	public static int midRangePickCount;
	public static int longRangePickCount;
	public static int totalPickAvailable;
	public static int totalDropAvailable;
	#endregion
	
	
	#region Achievements Vars ..
	public static int totalCrash_Gap = 10;
	public static int totalDistance_Gap = 10;
	public static int totalDelivery_Gap = 10;
	public static int totalCarValue_Gap = 100;
	public static int currentMoney_Gap = 100;
	public static int totalTime_Gap = 60;
	public static int highScore;
	/// <summary>
	/// Awake seeds this with the gap. Update then keeps moving it 2 seconds past currentTime, so
	/// the deadline follows the timer.
	/// </summary>
	private float AchieCheckTime;
	private float AchieCheckTime_Gap = 2f;
	
	public static bool callStart;
	#endregion
	
	private bool isPaused;
	
	
	
	void Awake()
	{
		// Keeps this object and its audio source alive across scene loads, so music continues and
		// Awake's loading runs once per object.
		DontDestroyOnLoad(gameObject);
		// This must run before Start reads isSound. Awake comes before Start, so the audio choice
		// uses the loaded or default value.
		GetPrefValues();
		
		
		// Overrides the SCENE_GAME initializer on every launch.
		currentLoadedScene = SCENE_ENGINE;
		currentGameState = NOT_IN_SCENE;
		AchieCheckTime = AchieCheckTime_Gap;
		
	}
	
	
	void GetPrefValues()
	{
		// Only the isSound key is checked as the first-run marker. If it exists but another key is
		// missing, GetInt returns 0 for that key.
		if(PlayerPrefs.HasKey("isSound"))
		{
			isSound = PlayerPrefs.GetInt("isSound");
			currentCat = PlayerPrefs.GetInt("currentCat"); 
			currentCarState = PlayerPrefs.GetInt("currentCarState");
			currentDirection = PlayerPrefs.GetInt("currentDirection");
			currentMoney = PlayerPrefs.GetInt("currentMoney");
			currentScore = PlayerPrefs.GetInt("currentScore");
			isControl_Show = PlayerPrefs.GetInt("isControl_Show");
			highScore = PlayerPrefs.GetInt("highScore");
			showTut2 = PlayerPrefs.GetInt("showTut2");
			totalCrash = PlayerPrefs.GetInt("totalCrash");
			totalDistance = PlayerPrefs.GetInt("totalDistance");
			totalDelivery = PlayerPrefs.GetInt("totalDelivery");
			totalTime = PlayerPrefs.GetInt("totalTime");
			totalCarValue = PlayerPrefs.GetInt("totalCarValue");
			
			
			// A saved showTut2 of 1 gives true; 2 or 0 gives false.
			if(showTut2 == TRUE) showTut = true;
			else showTut = false;
			
		}
		else //IF NOT FOUND SET DEFAULT
		{
			// Every key read in the other branch is written here, so the next launch takes that
			// branch. showTut is not set here and keeps its initializer true.
			isSound = TRUE;
			currentCat = CAT_A;
			currentCarState = TRUE;
			currentDirection = 1;
			currentMoney = 1000;
			currentScore = 0;
			totalCrash = 0;
			totalDistance = 0;
			totalDelivery = 0;
			totalCarValue = 1;
			isControl_Show = 1;
			totalTime = 0;
			highScore = 0;
			showTut2 = 1;
			
			PlayerPrefs.SetInt("isSound", isSound);
			PlayerPrefs.SetInt("currentCat", currentCat); 
			PlayerPrefs.SetInt("currentCarState", currentCarState);
			PlayerPrefs.SetInt("currentDirection", currentDirection);
			PlayerPrefs.SetInt("currentMoney", currentMoney);
			PlayerPrefs.SetInt("currentScore", currentScore);
			PlayerPrefs.SetInt("totalCrash", totalCrash);
			PlayerPrefs.SetInt("totalDistance", totalDistance);
			PlayerPrefs.SetInt("totalDelivery", totalDelivery);
			PlayerPrefs.SetInt("totalTime", totalTime);
			PlayerPrefs.SetInt("totalCarValue", totalCarValue);
			PlayerPrefs.SetInt("isControl_Show", isControl_Show);
			PlayerPrefs.SetInt("highScore", highScore);
			PlayerPrefs.SetInt("showTut2", showTut2);
			
		}
	}
	
	void SetPrefValues()
	{
		
	}
	
	void Start()
	{
		if(isSound == TRUE)
		{
			// Uses the AudioSource on this same object; the object needs one, or this call has
			// nothing to play.
			audio.Play();
		}
		else
		{
			audio.Stop();
		}
	}//===............. start ..
	
	//Called when app is going to pause....
	void OnApplicationPause(bool pauseStatus) 
	{
        // Pausing always stops the audio. Resuming restarts it only when isSound is TRUE.
        isPaused = pauseStatus;
      
        if (isPaused) {
			audio.Stop();
		}
		else
		{
			if(isSound == TRUE)
			audio.Play();
		}
		
        
    }
	
	void Update()
	{
		if(currentGameState == GAME_PLAY)
		{
			// Counts seconds of play only and is never reset in this class, so it keeps growing
			// across rounds.
			currentTime += Time.deltaTime;
		}
		
		// Example: with the deadline at 2 and currentTime at 2.01, the next deadline becomes 4.01.
		if(currentTime > AchieCheckTime)
		{
			AchieCheckTime = currentTime + AchieCheckTime_Gap;
		}
		
	}
	
		/// <summary>
		/// isSound and totalTime are not written here; they need SetPrefab_isSound and
		/// SetPrefab_totalTime.
		/// </summary>
		public void SetPrefabs_All()
		{
			SetPrefab_totalCrash();
			SetPrefab_totalDistance();
			SetPrefab_totalDelivery();
			SetPrefab_totalCarValue();
			SetPrefab_currentMoney();
			SetPrefab_highScore();
		}
	
	/// <summary>
	/// Only saves the flag. Audio state changes only in Start and OnApplicationPause.
	/// </summary>
	public void SetPrefab_isSound()
	{
		PlayerPrefs.SetInt("isSound", isSound);
	}
	
	public void SetPrefab_totalCrash()
	{
		PlayerPrefs.SetInt("totalCrash", totalCrash);
	}
	
	public void SetPrefab_totalDistance()
	{
		PlayerPrefs.SetInt("totalDistance", totalDistance);
	}
	
	public void SetPrefab_totalDelivery()
	{
		PlayerPrefs.SetInt("totalDelivery", totalDelivery);
	}
	
	public void SetPrefab_totalTime()
	{
		PlayerPrefs.SetInt("totalTime", totalTime);
	}
	
	public void SetPrefab_totalCarValue()
	{
		PlayerPrefs.SetInt("totalCarValue", totalCarValue);
	}
	
	public void SetPrefab_highScore()
	{
		PlayerPrefs.SetInt("highScore", highScore);
	}
	
	public void SetPrefab_currentMoney()
	{
		PlayerPrefs.SetInt("currentMoney", currentMoney);
	}
	
	
}
