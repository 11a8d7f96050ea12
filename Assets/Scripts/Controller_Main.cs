/*
 * Runs the in-game HUD and round logic. Awake spawns the car prefab chosen in
 * Controller_StaticValues.currentCarToLoad. Start asks the Android activity to hide ads, marks the
 * game scene as loaded and caches UI components by hierarchy path. Each frame, Update turns
 * pending score, timer and money prompt flags set by other scripts into label text plus an
 * animation. While the state is GAME_PLAY, it also advances customer waves, counts down the round
 * timer and refreshes the score, money, speed and gear readouts.
 */
using UnityEngine;

public class Controller_Main : MonoBehaviour {

//===========================//
//========FLAGS==============//
	public static bool showHighScorePrompt = false;


//===========================//
//==========COMPONENTS=======//

	UILabel label_RoundTimer;
	UILabel label_Money;
	UILabel label_Score;
	UISprite taxiMeter;
	UILabel speedMeter;
	UILabel gearMeter;

	public GameObject scorePrompt;

	public GameObject timerPrompt;

	public GameObject moneyPrompt;

	public GameObject timeleft;

	public GameObject[] timerObjects;

//===========================//
//==========VARIABLES========//

	Vector3 carVelocity;
	Vector3 carAngVelocity;
	Controller_Message controllerMesg;

	/// <summary>
	/// blinkTime adds up frame time, and each time it reaches this gap the timer label is blanked
	/// for one frame, which makes it blink.
	/// </summary>
	float blinkTimeGap = 1.0f;
	float blinkTime = 0;

//===========================//
//==========UNITY FUNCTIONS==//

	void Awake(){
		// Every case renames the spawned car to "Car" because collision scripts such as
		// Controller_HydPB match on that exact name; any other value spawns no car.
		switch(Controller_StaticValues.currentCarToLoad){
		case 1:
			GameObject goCar_1 = (GameObject)Instantiate (Resources.Load ("Prefabs/Car_1"), new Vector3 (225, 2.25f, 509), Quaternion.identity);
			goCar_1.transform.name = "Car";
			NGUITools.SetActive(goCar_1, true);
			break;
		case 2:
			GameObject goCar_2 = (GameObject)Instantiate (Resources.Load ("Prefabs/Car_2"), new Vector3 (225, 2.25f, 509), Quaternion.identity);
			goCar_2.transform.name = "Car";
			NGUITools.SetActive(goCar_2, true);
			break;
		case 3:
			GameObject goCar_3 = (GameObject)Instantiate (Resources.Load ("Prefabs/Car_3"), new Vector3 (225, 2.25f, 509), Quaternion.identity);
			goCar_3.transform.name = "Car";
			NGUITools.SetActive(goCar_3, true);
			break;
		case 4:
			GameObject goCar_4 = (GameObject)Instantiate (Resources.Load ("Prefabs/Car_4"), new Vector3 (225, 2.25f, 509), Quaternion.identity);
			goCar_4.transform.name = "Car";
			NGUITools.SetActive(goCar_4, true);
			break;
		case 5:
			GameObject goCar_5 = (GameObject)Instantiate (Resources.Load ("Prefabs/Car_5"), new Vector3 (225, 2.25f, 509), Quaternion.identity);
			goCar_5.transform.name = "Car";
			NGUITools.SetActive(goCar_5, true);
			break;
		default:
			break;
		}
	}

	void Start () {
		using(AndroidJavaClass javaClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")){
		using(AndroidJavaObject javaObject = javaClass.GetStatic<AndroidJavaObject>("ctx")){
			javaObject.Call("hideAds",true);
			}
		}
		Controller_StaticValues.currentLoadedScene = Controller_StaticValues.SCENE_GAME;
		// With the state at NONE, Update skips the gameplay methods until some other script sets
		// GAME_PLAY.
		Controller_StaticValues.currentGameState = Controller_StaticValues.NONE;

		// These paths must match the UI hierarchy exactly, since a missing object makes
		// GameObject.Find return null and the chained call throws.
		label_RoundTimer = GameObject.Find ("UI Root/GamePlay/Timer/Label").transform.GetComponent<UILabel> ();
		label_Money = GameObject.Find ("UI Root/GamePlay/Money/Label").transform.GetComponent<UILabel> ();
		label_Score = GameObject.Find ("UI Root/GamePlay/Score/Label").transform.GetComponent<UILabel> ();
		controllerMesg = GameObject.Find ("Controller_Message").transform.GetComponent<Controller_Message> ();

		taxiMeter = GameObject.Find ("UI Root/GamePlay/SpeedoMeter/meter/text").transform.GetComponent<UISprite>();
		speedMeter = GameObject.Find ("UI Root/GamePlay/SpeedoMeter/meter_2/text").transform.GetComponent<UILabel>();
		gearMeter = GameObject.Find ("UI Root/GamePlay/SpeedoMeter/meter_3/text").transform.GetComponent<UILabel>();

		GameObject.Find("Controller_StaticValues").audio.volume = 0.05f;
	}
	
	// Update is called once per frame
	void Update () {
		// Each prompt block consumes a request from shared statics, then resets the value and the
		// flag so the animation plays once per request.
		if (Controller_StaticValues.showScorePrompt) {
			scorePrompt.transform.FindChild ("Label").transform.GetComponent<UILabel> ().text = "GOT " + Controller_StaticValues.scorePromptValue.ToString() + " BONUS";
			scorePrompt.animation.Play ("scorePromptAnim");
			Controller_StaticValues.scorePromptValue = 0.0f;
			Controller_StaticValues.showScorePrompt = false;
		}

		if (Controller_StaticValues.showTimerPrompt) {
			timerPrompt.transform.FindChild ("Label").transform.GetComponent<UILabel> ().text = "GOT " + Controller_StaticValues.timerPromptValue.ToString() + " SECONDS";
			timerPrompt.transform.animation.Play ("timerPromptAnim");
			Controller_StaticValues.timerPromptValue = 0;
			Controller_StaticValues.showTimerPrompt = false;
		}

		if (Controller_StaticValues.showMoneyPrompt) {
			moneyPrompt.transform.FindChild ("Label").transform.GetComponent<UILabel> ().text = "GOT " + Controller_StaticValues.moneyPromptValue.ToString() + " $";
			moneyPrompt.transform.animation.Play ("moneyPromptAnim");
			Controller_StaticValues.moneyPromptValue = 0;
			Controller_StaticValues.showMoneyPrompt= false;
		}

		if (Controller_StaticValues.currentGameState == Controller_StaticValues.GAME_PLAY) {
			CheckIfHasCustomer ();
			UpdateRoundTime ();
			UpdateScore ();
			UpdateMoney ();
			UpdateSpeedMeter ();
			UpdateGearMeter ();
		}
	}

	void UpdateSpeedMeter(){
		// The cast truncates, so 42.9 shows as "42 mph".
		int actualSpeed = (int)Controller_StaticValues.carSpeed;
		speedMeter.text = actualSpeed.ToString () + " mph";
	}

	void UpdateGearMeter(){
		// Gears outside -1 to 5 leave the label at "0".
		string gearText = "0";
		switch(Controller_StaticValues.carGear){
		case -1:gearText = "R Gear";break;
		case 0:gearText = "0 Gear";break;
		case 1:gearText = "1st Gear";break;
		case 2:gearText = "2nd Gear";break;
		case 3:gearText = "3rd Gear";break;
		case 4:gearText = "4th Gear";break;
		case 5:gearText = "5th Gear";break;
		}
		gearMeter.text = gearText;
	}
//===========================//

	void CheckIfHasCustomer(){
		// A changed switchToWave is synced into currentWave and a new pickup point is requested.
		// Otherwise, once no pickups or drops remain, the wave advances and wraps from 32 back to
		// 1. The new wave is picked up on the following frame.
		if (Controller_StaticValues.currentWave != Controller_StaticValues.switchToWave) {
			Controller_StaticValues.currentWave = Controller_StaticValues.switchToWave;
			GameObject.Find ("Controller_PickDrop").transform.GetComponent<Controller_PickDrop> ().GetPickUpPoint ();
		} else {
			if(Controller_StaticValues.totalPickAvailable==0 && Controller_StaticValues.totalDropAvailable==0){
				Controller_StaticValues.switchToWave++;
				if(Controller_StaticValues.switchToWave>32){
					Controller_StaticValues.switchToWave=1;
				}
			}
		}

		// The timer UI follows whether any customers are counted, and each change resets the limit
		// to 60 seconds. The GetActive checks make this happen only on the transition, not every
		// frame.
		if (Controller_StaticValues.currentCustomerCount <= 0) {
			if(NGUITools.GetActive(timeleft)){
				Controller_StaticValues.currentRound_TimeLimit = 60;
				NGUITools.SetActive(timeleft,false);
				for(int i = 0; i<timerObjects.Length;i++){
					NGUITools.SetActive(timerObjects[i],false);
				}
			}
		} else {
			if(!NGUITools.GetActive(timeleft)){
				Controller_StaticValues.currentRound_TimeLimit = 60;
				NGUITools.SetActive(timeleft,true);
				for(int i = 0; i<timerObjects.Length;i++){
					NGUITools.SetActive(timerObjects[i],true);
				}
			}
		}
	}

	void UpdateRoundTime(){
		int actualTimer = 1;
		if (Controller_StaticValues.currentCustomerCount > 0) {
			// Frame time is subtracted from the stored limit and the result is truncated, so 59.7
			// becomes 59. With no customer, actualTimer stays at 1, so game over cannot fire.
			actualTimer = (int)(Controller_StaticValues.currentRound_TimeLimit -= Time.deltaTime);

			// Because the limit starts at 60, the first subtraction gives 59.98, which truncates
			// to 59, so blinking starts almost at once.
			if (actualTimer < 60) {
				if (blinkTime >= blinkTimeGap) {
					blinkTime = 0;
					label_RoundTimer.text = string.Empty;
				} else {
					blinkTime += Time.deltaTime;
					label_RoundTimer.text = actualTimer.ToString ();
				}
			} else {
				blinkTime = 0;
				label_RoundTimer.text = actualTimer.ToString ();
			}

			// Setting GAME_OVER stops Update from calling these methods, and the GUI controller is
			// then told to run its game-over handling.
			if (actualTimer <= 0 && Controller_StaticValues.currentTime > 10.0f) {
				//GAME OVER HERE.
				Controller_StaticValues.currentGameState = Controller_StaticValues.GAME_OVER;
				GameObject.Find ("UI Root").transform.GetComponent<Controller_GUIController> ().SetGameOver ();
			}
		}
	}

	void UpdateScore(){
		label_Score.text = Controller_StaticValues.currentScore.ToString(); 
		// The >= also counts a tie as a new high score, and a score of zero is never recorded.
		if (Controller_StaticValues.currentScore >= Controller_StaticValues.highScore && Controller_StaticValues.currentScore > 0) {
			Controller_StaticValues.highScore = Controller_StaticValues.currentScore;
			if(!showHighScorePrompt){
				showHighScorePrompt = true;
				controllerMesg.ShowLowerMessage("You Made New High Score.");
			}
		}
	}

	void UpdateMoney(){
		label_Money.text = Controller_StaticValues.currentMoney.ToString();
	}
//===========================//
}
