/*
 * Drives the game scene with the same commands a player's input produces (click, wait, enter, hit,
 * key, stick, tilt, place). Most tests call Play to reach driving; tests of the screens shown
 * before play stop at ToGame. Late cases are reached by writing straight into
 * Controller_StaticValues, such as a wave number, a clock time or a score, and then running at
 * least one 0.02 s step so the game reacts. The results are read back from object activity,
 * UILabel text, animations, PlayerPrefs and the log of engine events.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameSceneTests : GameTest
{
	/// <summary>
	/// Looked up again on each use, so it still finds the car after the scene is reloaded.
	/// </summary>
	static Rigidbody Car { get { return Find("Car").rigidbody; } }

	[Fact]
	public void TheCarChosenInTheGarageIsMadeAndTheMusicTurnedDown()
	{
		ToGarage();
		// Leaving the garage changes scene only after about half a second (the garage is still
		// loaded at 0.4 s), so a 0.6 s wait lets Scene_Game start.
		Run("click Clicked_Car_4", "click Clicked_Exit", "wait 0.6");
		Assert.Equal(4, Controller_StaticValues.currentCarToLoad);
		// Assert.Single over every object checks that the chosen car is made exactly once, at its
		// start point.
		Assert.Equal(new Vector3(225, 2.25f, 509), Assert.Single(Engine.Objects(), o => o.name == "Car").transform.position);
		Assert.Equal(0.05f, Find("Controller_StaticValues").audio.volume);
	}

	[Fact]
	public void ControlMenuPicksTheControlAndCanBeSkippedNextTime()
	{
		const string Menu = "UI Root/menu_ControlOption/Control_Option/";
		ToGame();
		// On a first start the control menu is open and the state waits in InControlOption until
		// the player confirms.
		Assert.True(Active("UI Root/menu_ControlOption/Control_Option"));
		Assert.Equal(EnumGameState.InControlOption, Controller_StaticValues.currentGameState);
		Run("click Clicked_JoyStick");
		Assert.Equal(2, Controller_StaticValues.currentControl);
		Assert.True(Active("UI Root/touchControl"));
		// A localScale of zero hides an isSelected mark and one shows it; with the stick chosen
		// the mark under control_1 is the one shown.
		Assert.Equal(Vector3.zero, Find(Menu + "control_2/isSelected").transform.localScale);
		Assert.Equal(new Vector3(1, 1, 1), Find(Menu + "control_1/isSelected").transform.localScale);
		Run("click Clicked_Tilt");
		Assert.Equal(1, Controller_StaticValues.currentControl);
		Assert.False(Active("UI Root/touchControl"));
		Run("click Clicked_JoyStick", "click Clicked_DontShow");
		// Don't Show saves 0 under isControl_Show. After the reload at the next step the game goes
		// straight to Playing with the menu closed.
		Assert.Equal(0, PlayerPrefs.GetInt("isControl_Show"));
		Assert.Equal(new Vector3(1, 1, 1), Find(Menu + "Button_DontShowAgain/tickMark").transform.localScale);
		Run("click Clicked_OkControl");
		Assert.Equal(EnumGameState.Playing, Controller_StaticValues.currentGameState);
		Assert.True(Active("UI Root/GamePlay"));
		Assert.False(Active("UI Root/menu_ControlOption/Control_Option"));
		Assert.True(Active("UI Root/handBrake_Mid"));
		Assert.False(Active("UI Root/handBrake"));
		Run("load Scene_Game", "wait 0.02");
		Assert.Equal(EnumGameState.Playing, Controller_StaticValues.currentGameState);
		Assert.False(Active("UI Root/menu_ControlOption/Control_Option"));
		// A restart reloads the scene between 0.9 s and 1.1 s, as the pause test shows, so 1.1 s
		// lets the tilt control chosen while paused take effect.
		Run("click Clicked_Pause", "click Clicked_Tilt", "click Clicked_Restart", "wait 1.1");
		Assert.Equal(EnumGameState.Playing, Controller_StaticValues.currentGameState);
		Assert.False(Active("UI Root/touchControl"));
	}

	[Fact]
	public void ACustomerIsPickedUpAtRestAndDroppedForTheFareThenTheNextWaveComes()
	{
		Play();
		Transform pick = ActivePick();
		// The first wave uses the first short-range pick point, and the guidance arrow points at
		// it.
		Assert.Same(PickDrop.shortRangePickPoints[0], pick);
		Assert.Same(pick, Find("Main_Camera/Camera/arrow3").GetComponent<Controller_ArrowDirection>().destination_Transform);
		Car.velocity = new Vector3(0, 0, 5);
		// Entering the pick point while moving at 5 units/s leaves the customer waiting. PickUp
		// then enters it again at rest, which takes the customer aboard, hides the pick point and
		// shows the matching drop point.
		Run("enter Controller_PickDrop/Pick_" + Id(pick));
		Assert.True(pick.gameObject.activeSelf);
		Car.velocity = Vector3.zero;
		int id = PickUp();
		Assert.False(pick.gameObject.activeSelf);
		Assert.True(Active("Controller_PickDrop/" + id));
		Assert.Equal(1, Controller_StaticValues.currentCustomerCount);
		Run("wait 0.02");
		Assert.True(Active("Controller_Main/timeleft"));
		int money = Controller_StaticValues.currentMoney, score = Controller_StaticValues.currentScore;
		Run("enter Controller_PickDrop/" + id, "wait 0.02");
		// A short-range fare pays 20 in money and 50 in score.
		Assert.Equal(money + 20, Controller_StaticValues.currentMoney);
		Assert.Equal(score + 50, Controller_StaticValues.currentScore);
		Assert.Equal(1, Controller_StaticValues.totalDelivery);
		Assert.False(Active("Controller_PickDrop/" + id));
		Assert.Equal("GOT 20 $", Label("Controller_Main/moneyPrompt/Label"));
		Assert.Equal("moneyPromptAnim", Find("Controller_Main/moneyPrompt").animation.playing);
		// Two more 0.02 s steps after the drop bring wave 2, at the second short-range point.
		Run("wait 0.04");
		Assert.Equal(2, Controller_StaticValues.currentWave);
		Assert.True(PickDrop.shortRangePickPoints[1].gameObject.activeSelf);
	}

	[Fact]
	public void LongWavesPayTheLongFareAndTheWavesGoRoundAfter32()
	{
		Play();
		// Wave 21 uses the long-range points, whose fare is 60 in money and 150 in score. Both
		// enters run before any wait, so a pick-up and a drop can happen in the same step.
		Controller_StaticValues.switchToWave = 21;
		Run("wait 0.02");
		Transform pick = PickDrop.longRangePickPoints[0];
		Assert.True(pick.gameObject.activeSelf);
		int id = Id(pick), money = Controller_StaticValues.currentMoney, score = Controller_StaticValues.currentScore;
		Run("enter Controller_PickDrop/Pick_" + id, "enter Controller_PickDrop/" + id);
		Assert.Equal(money + 60, Controller_StaticValues.currentMoney);
		Assert.Equal(score + 150, Controller_StaticValues.currentScore);
		// With both the wave and the next wave at 32, one step sets the next wave back to 1, so
		// the waves start over.
		Controller_StaticValues.currentWave = Controller_StaticValues.switchToWave = 32;
		Run("wait 0.02");
		Assert.Equal(1, Controller_StaticValues.switchToWave);
	}

	[Fact]
	public void TheTimerRunsWithACustomerAboardAndEndsTheGameAfterTheFirstTenSeconds()
	{
		Play();
		PickUp();
		List<string> shown = new List<string>();
		// Sixty 0.02 s steps make 1.2 s. The timer label reads 59 in some of these steps and is
		// empty in others.
		for (int i = 0; i < 60; i++)
		{
			Run("wait 0.02");
			shown.Add(Label("UI Root/GamePlay/Timer/Label"));
		}
		Assert.Contains("59", shown);
		Assert.Contains("", shown);
		// With the limit cut to 1, the game is still Playing about 3.2 s into play. After the 9 s
		// wait it is over, about 12 s in, and the car has been stopped.
		Controller_StaticValues.currentRound_TimeLimit = 1;
		Run("wait 2");
		Assert.Equal(EnumGameState.Playing, Controller_StaticValues.currentGameState);
		Run("click onPress_Acc", "wait 9");
		Assert.Equal(EnumGameState.GameOver, Controller_StaticValues.currentGameState);
		Assert.True(Active("UI Root/GameOver"));
		Assert.False(Active("UI Root/GamePlay"));
		Assert.Equal(Vector3.zero, Car.velocity);
	}

	[Fact]
	public void PauseKeepsTheCarStillAndResumeMovesItOnThenRestartReloadsTheScene()
	{
		Play();
		// Escape pauses like the pause button. The car's velocity is zeroed and its position holds
		// through the 0.5 s wait.
		Run("click onPress_Acc", "wait 1", "key Escape");
		Assert.Equal(EnumGameState.Paused, Controller_StaticValues.currentGameState);
		Assert.True(Active("UI Root/GamePause"));
		Assert.Equal(Vector3.zero, Car.velocity);
		Vector3 stopped = Car.transform.position;
		Run("wait 0.5");
		Assert.Equal(stopped, Car.transform.position);
		Run("click Clicked_Resume", "wait 0.02");
		Assert.Equal(EnumGameState.Playing, Controller_StaticValues.currentGameState);
		// The accelerator was never released, so the car moves on as soon as play resumes.
		Assert.True(Car.transform.position.z > stopped.z);
		// Set only so that the assertion after the restart can show the restart clears it.
		Controller_StaticValues.showMoneyPrompt = true;
		Run("click Clicked_Pause", "click Clicked_Restart");
		Assert.Equal(0, Controller_StaticValues.currentWave);
		Assert.Equal(1, Controller_StaticValues.switchToWave);
		Assert.False(Controller_StaticValues.showMoneyPrompt);
		Run("wait 0.9");
		// The log holds one "scene: Scene_Game" line, from the first load, until after 0.9 s. A
		// second line appears by 1.1 s, which places the reload in that window.
		Assert.Equal(1, log.ToString().Split('\n').Count(l => l == "scene: Scene_Game"));
		Run("wait 0.2");
		Assert.Equal(2, log.ToString().Split('\n').Count(l => l == "scene: Scene_Game"));
	}

	[Fact]
	public void MainMenuSavesAndSubmitsANewHighScoreWhenSignedIn()
	{
		Play();
		// Signs in through the Android bridge so that leaving for the main menu also submits the
		// score.
		new AndroidJavaObject("com.games.apps.main.MainPanelActivity.ctx").Call("onSignInButtonClicked");
		Controller_StaticValues.currentScore = 77;
		PickUp();
		// Going to the main menu with a customer aboard clears the customer count, saves 77 as the
		// high score and logs the submit call. The menu scene is loaded one step later.
		Run("wait 0.02", "click Clicked_Pause", "click Clicked_MainMenu");
		Assert.Equal(0, Controller_StaticValues.currentCustomerCount);
		Assert.Equal(77, PlayerPrefs.GetInt("highScore"));
		Assert.Contains("android: submitScoreOnGBoard(77, Best Score)", log.ToString());
		Run("wait 0.02");
		Assert.Equal("Scene_MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void HudFollowsTheValuesAndPromptsAndANewHighScoreIsToldOnce()
	{
		Play();
		Controller_StaticValues.currentMoney = 1234;
		Controller_StaticValues.scorePromptValue = 50;
		Controller_StaticValues.showScorePrompt = true;
		Controller_StaticValues.timerPromptValue = 10;
		Controller_StaticValues.showTimerPrompt = true;
		Controller_StaticValues.highScore = 100;
		Controller_StaticValues.currentScore = 150;
		// Pressed controls are scaled to 1.1 and released ones stay at 1, so the accelerator and
		// handbrake grow while the brake does not.
		Run("click onPress_Acc", "click onPress_HB", "wait 0.02");
		Assert.Equal("1234", Label("UI Root/GamePlay/Money/Label"));
		Assert.Equal("150", Label("UI Root/GamePlay/Score/Label"));
		Assert.Equal("GOT 50 BONUS", Label("Controller_Main/scorePrompt/Label"));
		Assert.Equal("scorePromptAnim", Find("Controller_Main/scorePrompt").animation.playing);
		Assert.Equal("GOT 10 SECONDS", Label("Controller_Main/timerPrompt/Label"));
		Assert.Equal(new Vector3(1.1f, 1.1f, 1.1f), Find("UI Root/accelerator").transform.localScale);
		Assert.Equal(new Vector3(1.1f, 1.1f, 1.1f), Find("UI Root/handBrake").transform.localScale);
		Assert.Equal(new Vector3(1, 1, 1), Find("UI Root/brake").transform.localScale);
		Assert.Equal(150, Controller_StaticValues.highScore);
		Assert.Equal("You Made New High Score.", Label("UI Root/MessageCentre/Sprite_LowerMessage/message"));
		// Clears the message, then raises the score again: the high score follows to 200, but the
		// message is not shown a second time.
		Find("UI Root/MessageCentre/Sprite_LowerMessage/message").GetComponent<UILabel>().text = "";
		Controller_StaticValues.currentScore = 200;
		Run("click onRelease_Acc", "wait 0.02");
		Assert.Equal(200, Controller_StaticValues.highScore);
		Assert.Equal("", Label("UI Root/MessageCentre/Sprite_LowerMessage/message"));
		Assert.Equal(new Vector3(1, 1, 1), Find("UI Root/accelerator").transform.localScale);
	}

	[Fact]
	public void StatsShowEveryTenSecondsInTurnAndAreSaved()
	{
		Play();
		Controller_StaticValues.totalDistance = 12;
		Controller_StaticValues.totalCrash = 3;
		Controller_StaticValues.totalDelivery = 4;
		string[] shown = new string[3];
		for (int i = 0; i < 3; i++)
		{
			// Each 10.05 s wait passes one more ten-second mark, and the panel moves to the next
			// stat: distance, then crashes, then deliveries.
			Run("wait 10.05");
			shown[i] = Label("UI Root/GamePlay/Stat/header") + " " + Label("UI Root/GamePlay/Stat/data");
		}
		Assert.Equal(new[] { "Total Distance 12", "Total Crash 3", "Total Delivery 4" }, shown);
		Assert.Equal("ShowStat", Find("UI Root/GamePlay/Stat").animation.playing);
		Assert.Equal(12, PlayerPrefs.GetInt("totalDistance"));
		Assert.Equal(3, PlayerPrefs.GetInt("totalCrash"));
	}

	[Fact]
	public void BonusButtonComesEvery180SecondsAndPaysTen()
	{
		Play();
		// 179.9 + 0.02 = 179.92 leaves the bonus button hidden. One more 0.1 s step passes 180 and
		// shows it.
		Controller_StaticValues.currentTime = 179.9f;
		Run("wait 0.02");
		Assert.False(Active("UI Root/bonusButton"));
		Run("wait 0.1");
		Assert.True(Active("UI Root/bonusButton"));
		int money = Controller_StaticValues.currentMoney;
		Run("click Clicked_BonusButton", "wait 1");
		Assert.Equal(money + 10, Controller_StaticValues.currentMoney);
		Assert.False(Active("UI Root/bonusButton"));
		Assert.Equal("GOT 10 $", Label("Controller_Main/moneyPrompt/Label"));
	}

	[Fact]
	public void TimeBonusOnTheRoadAddsTenSecondsAndComesBackAMinuteLater()
	{
		Play();
		float time = Controller_StaticValues.currentRound_TimeLimit;
		// The pick-up adds 10 s to the limit and turns off its collider and renderer. A second
		// enter is refused with the disabled-collider answer and adds nothing.
		Run("enter TimeBonus_OnRoad", "wait 0.02");
		Assert.Equal(time + 10, Controller_StaticValues.currentRound_TimeLimit);
		Assert.False(Find("TimeBonus_OnRoad").collider.enabled);
		Assert.False(Find("TimeBonus_OnRoad").renderer.enabled);
		Assert.Equal("GOT 10 SECONDS", Label("Controller_Main/timerPrompt/Label"));
		Assert.Equal("TimeBonus_OnRoad's collider is disabled", Run("enter TimeBonus_OnRoad"));
		Assert.Equal(time + 10, Controller_StaticValues.currentRound_TimeLimit);
		// Sixty seconds after the pick-up it comes back: at +59 it is still off, and at +60 both
		// its collider and renderer are on again.
		Controller_StaticValues.currentTime += 59;
		Run("wait 0.02");
		Assert.False(Find("TimeBonus_OnRoad").collider.enabled);
		Controller_StaticValues.currentTime += 1;
		Run("wait 0.02");
		Assert.True(Find("TimeBonus_OnRoad").collider.enabled);
		Assert.True(Find("TimeBonus_OnRoad").renderer.enabled);
	}

	[Fact]
	public void HydrantPaysOnce()
	{
		Play();
		int money = Controller_StaticValues.currentMoney, score = Controller_StaticValues.currentScore;
		// The second hit adds nothing: the hydrant pays 10 in money and 50 in score once.
		Run("hit Hydrant", "hit Hydrant");
		Assert.Equal(money + 10, Controller_StaticValues.currentMoney);
		Assert.Equal(score + 50, Controller_StaticValues.currentScore);
	}

	[Fact]
	public void TrafficFollowsItsPathAndStopsBehindACar()
	{
		ToGame();
		Traffic_CSharp van = Find("van_B").GetComponent<Traffic_CSharp>();
		// van_B heads for target 1 and the other car for target 4 at the start. After 6 s the van
		// has moved on to target 2.
		Assert.Equal(1, van.currentTarget);
		Assert.Equal(4, Find("TrafficCar_2_C").GetComponent<Traffic_CSharp>().currentTarget);
		Run("wait 6");
		Assert.Equal(2, van.currentTarget);
		GameObject other = Find("Blocker");
		// A body on the CAR layer 2.5 units ahead of the van holds it in place for 0.5 s. The van
		// moves again within 0.1 s once that body is far away.
		other.layer = LayerMask.NameToLayer("CAR");
		other.transform.position = van.transform.position + van.transform.forward * 2.5f;
		other.GetComponent<Collider>();
		Vector3 stopped = van.transform.position;
		Run("wait 0.5");
		Assert.Equal(stopped, van.transform.position);
		other.transform.position = new Vector3(-100, 0, -100);
		Run("wait 0.1");
		Assert.NotEqual(stopped, van.transform.position);
	}

	[Fact]
	public void ArrowTurnsToItsDestinationWhileThatIsActive()
	{
		Play();
		Transform pick = ActivePick();
		// The pick point is placed at x 30, z 40, and (30, 40) divided by its length 50 gives the
		// expected 0.6 and 0.8.
		Run("place 30 0 40 Controller_PickDrop/Pick_" + Id(pick), "wait 0.02");
		Vector3 forward = Find("Main_Camera/Camera/arrow3").transform.forward;
		Assert.Equal(0.6f, forward.x, 3);
		Assert.Equal(0.8f, forward.z, 3);
		// Once its destination is inactive, the arrow keeps its last direction even though the
		// point moves.
		pick.gameObject.SetActive(false);
		Run("place -30 0 40 Controller_PickDrop/Pick_" + Id(pick), "wait 0.02");
		Assert.Equal(forward, Find("Main_Camera/Camera/arrow3").transform.forward);
	}

	[Fact]
	public void TouchStickSetsTheControllersValue()
	{
		ToGame();
		Run("stick -0.5", "wait 0.02");
		Assert.Equal(-0.5f, Controller_TouchStick.value);
	}

	[Fact]
	public void PositionFinderPlacesThePickUpAndThenTheDestination()
	{
		ToGame();
		Controller_PositionFinder finder = Find("Controller_PositionFinder").GetComponent<Controller_PositionFinder>();
		// Choosing the pick-up takes group 1. The lady stands at the chosen point at height 0, the
		// pick-up beacon stands there at height -11, and the round limit becomes 120.
		finder.ChoosePickUp_Group();
		Assert.Equal(1, Controller_StaticValues.currentStartPoint_Group);
		Vector3 point = Find("Points_1").transform.GetChild(Controller_StaticValues.currentStartPoint).position;
		Assert.Equal(new Vector3(point.x, 0, point.z), Find("Controller_PositionFinder/lady").transform.position);
		Assert.Equal(new Vector3(point.x, -11, point.z), Find("beacon_PickUp").transform.position);
		Assert.True(Active("beacon_PickUp"));
		Assert.False(Active("beacon_Destination"));
		Assert.Equal(120, Controller_StaticValues.currentRound_TimeLimit);
		// With category 4 the destination comes from Points_0 and the limit becomes 150. The
		// pick-up beacon and the lady are hidden.
		Controller_StaticValues.currentCat = 4;
		finder.ChooseDestination_Group();
		point = Find("Points_0").transform.GetChild(Controller_StaticValues.currentEndPoint).position;
		Assert.Equal(new Vector3(point.x, -11, point.z), Find("beacon_Destination").transform.position);
		Assert.True(Active("beacon_Destination"));
		Assert.False(Active("beacon_PickUp"));
		Assert.False(Active("Controller_PositionFinder/lady"));
		Assert.Equal(150, Controller_StaticValues.current_TimeLimit);
	}

	[Fact]
	public void BeaconsBonusesArrowsAndGarageCarsSpin()
	{
		Play();
		string[] paths = { "beacon_PickUp", "TimeBonus_OnRoad", ActivePick().name };
		Find("beacon_PickUp").SetActive(true);
		Find("Controller_PickDrop/" + paths[2] + "/arrow_red");
		// The third path is a pick point, so its spinning part is its arrow_red child; the other
		// two objects spin themselves.
		Quaternion[] before = paths.Select(p => Find(p == paths[2] ? "Controller_PickDrop/" + p + "/arrow_red" : p).transform.rotation).ToArray();
		Run("wait 0.1");
		for (int i = 0; i < paths.Length; i++)
			Assert.NotEqual(before[i], Find(i == 2 ? "Controller_PickDrop/" + paths[i] + "/arrow_red" : paths[i]).transform.rotation);
		Run("load Scene_Garage", "wait 0.02");
		string[] garage = { "UI Root/car_1", "UI Root/car_1/tyre", "UI Root/gameStartButton" };
		before = garage.Select(p => Find(p).transform.localRotation).ToArray();
		Run("wait 0.1");
		for (int i = 0; i < garage.Length; i++) Assert.NotEqual(before[i], Find(garage[i]).transform.localRotation);
	}

	[Fact]
	public void TutorialPagesStepWithTheirButtonsAndCloseToTheControlMenu()
	{
		ToGame();
		Run("click Clicked_Tutorial_Next");
		Assert.True(Active("UI Root/tutorial_2"));
		Assert.True(Active("UI Root/tutorial_Back") && Active("UI Root/tutorial_Next"));
		// The second Back click leaves page 1 showing, and eight Next clicks end on page 8 with
		// Next hidden, so the pages stop at both ends.
		Run("click Clicked_Tutorial_Back", "click Clicked_Tutorial_Back");
		Assert.True(Active("UI Root/tutorial_1"));
		Assert.False(Active("UI Root/tutorial_2") || Active("UI Root/tutorial_Back"));
		for (int i = 0; i < 8; i++) Run("click Clicked_Tutorial_Next");
		Assert.True(Active("UI Root/tutorial_8"));
		Assert.False(Active("UI Root/tutorial_Next"));
		Assert.False(Active("UI Root/tickMarkTut"));
		// Each click flips the tick and saves showTut2 as 1, then as 0.
		Run("click Clicked_ShowTutorial");
		Assert.True(Active("UI Root/tickMarkTut"));
		Assert.Equal(1, PlayerPrefs.GetInt("showTut2"));
		Run("click Clicked_ShowTutorial");
		Assert.Equal(0, PlayerPrefs.GetInt("showTut2"));
		Run("click Clicked_Tutorial_Done");
		Assert.False(Active("UI Root/tutorialParent"));
		Assert.True(Active("UI Root/menu_ControlOption/Control_Option"));
	}

	[Fact]
	public void FareOptionsSetTheCategoryAndFareOnlyBeforePlay()
	{
		ToGame();
		// Fare 3 sets category 3 and a fare of 14, marks its own option, clears the mark on fare 1
		// and writes the offer in the message line.
		Run("click Clicked_Fare_3");
		Assert.Equal(3, Controller_StaticValues.currentCat);
		Assert.Equal(14, Controller_StaticValues.currentCustomerFare);
		Assert.Equal(new Vector3(1, 1, 1), Find("UI Root/menu_ControlOption/FareOption/fare_3/isSelected").transform.localScale);
		Assert.Equal(Vector3.zero, Find("UI Root/menu_ControlOption/FareOption/fare_1/isSelected").transform.localScale);
		Assert.Equal("You Will Get 14$ for each delivery. You will Get 120 Seconds. ", Label("UI Root/MessageCentre/Sprite_LowerMessage/message"));
		// Once OkControl has started play, a fare click leaves the category as it was.
		Run("click Clicked_OkControl", "click Clicked_Fare_5");
		Assert.Equal(3, Controller_StaticValues.currentCat);
	}
}
