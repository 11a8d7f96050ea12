/*
 * Tests follow progress from play into saved achievements, licences, coin purchases and the online
 * score board. Totals set in Controller_StaticValues during play turn into achievement levels in
 * PlayerPrefs at checks that the waits expect about two seconds apart. Each new level also
 * triggers the lower message and its animation. Restart is used to show that what was saved is
 * read back at startup by the menus, by the licence award and by the store.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ProgressTests : GameTest
{
	const string Message = "UI Root/MessageCentre/Sprite_LowerMessage";

	[Fact]
	public void TotalsPastTheirThresholdUnlockAchievementsThatTheMenuShowsAfterARestart()
	{
		Play();
		// 1000 distance reaches the first distance level, and the total then goes back to 0; 49
		// crashes is one short of its level.
		Controller_StaticValues.totalDistance = 1000;
		Controller_StaticValues.totalCrash = 49;
		Run("wait 2.1");
		Assert.Equal(1, PlayerPrefs.GetInt("achie_OpenDistance"));
		Assert.Equal(0, Controller_StaticValues.totalDistance);
		Assert.Equal(0, PlayerPrefs.GetInt("achie_OpenCrash"));
		Assert.Equal("You Unlocked SMART RIDER Achievement", Label(Message + "/message"));
		Assert.Equal("showLowerMessage", Find(Message).animation.playing);
		// 50 crashes and 10 deliveries each reach their first level within the same check.
		Controller_StaticValues.totalCrash = 50;
		Controller_StaticValues.totalDelivery = 10;
		Controller_StaticValues.totalCarValue = 1;
		Run("wait 2");
		Assert.Equal(1, PlayerPrefs.GetInt("achie_OpenCrash"));
		Assert.Equal(1, PlayerPrefs.GetInt("achie_OpenCarValue"));
		Assert.Equal(1, PlayerPrefs.GetInt("achie_OpenDelivary"));
		Restart();
		ToMainMenu();
		Run("click Clicked_Achievment");
		// Tiles 1, 5 and 9 unlock, while their neighbours 2, 6 and 10 stay locked at level 1.
		Assert.Equal(new[] { false, true, false, true, false, true }, new[] { 1, 2, 5, 6, 9, 10 }.Select(i => Active("UI Root/Achievment/Achi_" + i + "/isLocked")));
	}

	[Fact]
	public void ATotalSavedByOneStartReachesItsAchievementAfterARestart()
	{
		Play();
		// Nine deliveries are saved by leaving to the main menu, so after the restart one pick-up
		// makes 10, the threshold seen in the previous test.
		Controller_StaticValues.totalDelivery = 9;
		Run("click Clicked_Pause", "click Clicked_MainMenu", "wait 0.02");
		Restart();
		Play();
		Run("enter Controller_PickDrop/" + PickUp(), "wait 2.1");
		Assert.Equal(1, PlayerPrefs.GetInt("achie_OpenDelivary"));
		Assert.Equal("You Unlocked FIRST MET Achievement", Label(Message + "/message"));
	}

	// From the game to the garage, buying these top speed options, and back into play.
	static void BuyEngines(params int[] options)
	{
		Run("click Clicked_Pause", "click Clicked_MainMenu", "wait 0.1", "click Clicked_Play", "wait 0.6", "click Clicked_GetSpeedOptions");
		foreach (int option in options) Run("click Clicked_Speed_" + option, "click Clicked_Buy");
		Run("click Clicked_Exit", "wait 0.6", "click Clicked_OkControl");
	}

	[Fact]
	public void EachEngineBoughtUnlocksItsOwnAchievementInTurn()
	{
		Play();
		// The car-value achievement already stands at 1 at the start of play.
		Assert.Equal(1, PlayerPrefs.GetInt("achie_OpenCarValue"));
		// Money is set high enough to buy all three engines.
		Controller_StaticValues.currentMoney = 30000;
		BuyEngines(1);
		Run("wait 2.1");
		Assert.Equal(2, PlayerPrefs.GetInt("achie_OpenCarValue"));
		Assert.Equal("You Unlocked LATINO HEAT Achievement", Label(Message + "/message"));
		// Two engines bought together raise the level one step per check: 3 after 4.2 s, and 4
		// only after a further 2 s.
		BuyEngines(2, 3);
		Run("wait 4.2");
		Assert.Equal(3, PlayerPrefs.GetInt("achie_OpenCarValue"));
		Assert.Equal("You Unlocked BULL DOG  Achievement", Label(Message + "/message"));
		Run("wait 2");
		Assert.Equal(4, PlayerPrefs.GetInt("achie_OpenCarValue"));
		Assert.Equal("You Unlocked HOT STREAK Achievement", Label(Message + "/message"));
	}

	[Fact]
	public void EachStartAwardsTheNextLicenceOnceItsAchievementIsReached()
	{
		// Licence L needs achievement[L - 2] at count[L - 2]; for example licence 4 needs
		// achie_OpenCrash at 2.
		string[] achievement = { "achie_OpenCrash", "achie_OpenDistance", "achie_OpenCrash", "achie_OpenDistance", "achie_OpenDelivary", "achie_OpenDistance", "achie_OpenDelivary", "achie_OpenCarValue" };
		int[] count = { 1, 1, 2, 2, 1, 3, 3, 4 };
		for (int licence = 2; licence <= 9; licence++)
		{
			Restart();
			// Before the requirement is written, startup reports the previous licence.
			Assert.Equal(licence - 1, Find("Controller_AchieManager").GetComponent<Controller_AchieManager>().GetLice());
			PlayerPrefs.SetInt(achievement[licence - 2], count[licence - 2]);
			// Writing the requirement and restarting awards licence L, which is saved to
			// totalLicence and becomes currentCat.
			Restart();
			Assert.Equal(licence, PlayerPrefs.GetInt("totalLicence"));
			Assert.Equal(licence, Controller_StaticValues.currentCat);
		}
		ToMainMenu();
		Run("click Clicked_License");
		// Eight Next clicks move from Lic_1 to Lic_9, which is now earned and so has no
		// Background.
		for (int i = 1; i < 9; i++) Run("click Clicked_NextLicence");
		Assert.False(Active("UI Root/LicenseMenu/Lic_9/Background"));
	}

	[Fact]
	public void StoreCreditsAPurchasedPackOnlyWhenBillingReportsIt()
	{
		Assert.Contains("billing: init", log.ToString());
		// Startup initialises billing and logs six consumeProduct calls.
		Assert.Equal(6, log.ToString().Split('\n').Count(l => l.StartsWith("billing: consumeProduct")));
		Run("wait 0.1");
		Assert.Equal(1000, Controller_StaticValues.currentMoney);
		// Writing ProductID stands for billing reporting a completed purchase.
		PlayerPrefs.SetString("ProductID", "com.veldeno.androidfun.crazytaxidriver5000coins");
		Run("wait 0.02");
		// The pack adds 5000 to the default 1000. The new total is saved, and the purchased coins
		// are counted in TotalCoinStatusValue.
		Assert.Equal(6000, Controller_StaticValues.currentMoney);
		Assert.Equal(6000, PlayerPrefs.GetInt("currentMoney"));
		Assert.Equal(5000, PlayerPrefs.GetInt("TotalCoinStatusValue"));
		// ProductID is removed after crediting, so the pack is not credited twice.
		Assert.False(PlayerPrefs.HasKey("ProductID"));
	}

	/// <summary>
	/// Sends a score straight to the score server as another player, with game id 1064 and fixed
	/// icon and star fields, to fill the board the game reads.
	/// </summary>
	static void Post(int score, string name, string uid)
	{
		WWWForm form = new WWWForm();
		form.AddField("gameid", "1064");
		form.AddField("name", name);
		form.AddField("score", score.ToString());
		form.AddField("iconid", "2");
		form.AddField("star", "3");
		form.AddField("uid", uid);
		form.AddField("date", DateTime.Now.ToString());
		new WWW("http://scores.example/unity/games/savescore.aspx", form);
	}

	/// <summary>
	/// Sets the score to submit, opens the submit screen, runs the given commands (such as typing a
	/// name) and submits. Without commands it depends on a name saved earlier, because a nameless
	/// submit sends nothing.
	/// </summary>
	void Submit(int highScore, params string[] commands)
	{
		Controller_StaticValues.highScore = highScore;
		Run("load SubmitScoreUI", "wait 0.02");
		Run(commands);
		Run("click submitButtonClick", "wait 0.02");
	}

	[Fact]
	public void LeaderboardListsTheBestTenAndMarksThisDevice()
	{
		Run("load ScoreUI", "wait 0.5");
		// When there are no scores the board shows this notice.
		Assert.Equal("Please try again later.", Label("NoticeBoardText"));
		// Eleven other players post 100 to 1100.
		for (int i = 1; i <= 11; i++) Post(i * 100, "P" + i, "other" + i);
		Submit(550, "type NameText Me");
		Run("load ScoreUI", "wait 0.5");
		Assert.Equal(10, Engine.Objects().Count(o => o.name.StartsWith("Strip_")));
		// Me at 550 falls between P6 (600) and P5 (500), landing at row 6; only ten rows show, so
		// P2 and P1 drop off.
		Assert.Equal(new[] { "P11", "P10", "P9", "P8", "P7", "P6", "Me", "P5", "P4", "P3" }, Enumerable.Range(0, 10).Select(i => Label("Name_" + i)));
		Assert.Equal("1100", Label("Score_0"));
		// Only the row for this device's entry is highlighted.
		Assert.Equal("strip_selected", Sprite("ScoreUI/ScrollView/Strip_6"));
		Assert.Equal("strip_unselected", Sprite("ScoreUI/ScrollView/Strip_5"));
		Assert.Equal("today_selected", Sprite("TodaySprite"));
		Assert.False(Active("NoticeBoardText"));
		Run("click ClickOnTopTen");
		Assert.Equal(new[] { "top_ten_on", "My_world_ranking_off" }, new[] { Sprite("Top10Players"), Sprite("MyWorldRanking") });
		Run("click OnWeekClick");
		Assert.Equal(new[] { "week_selected", "today_unselected" }, new[] { Sprite("WeekSprite"), Sprite("TodaySprite") });
		// The month tab still lists P11 first.
		Run("click OnMonthClick");
		Assert.Equal(new[] { "month_selected", "week_unselected" }, new[] { Sprite("MonthSprite"), Sprite("WeekSprite") });
		Assert.Equal("P11", Label("Name_0"));
		Run("click ClickOnWorldRanking");
		Assert.Equal("My_world_ranking_on", Sprite("MyWorldRanking"));
		Run("key Escape", "wait 0.02");
		Assert.Equal("Scene_MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ScoreIsSubmittedOnlyWithANameAndRatedWithStars()
	{
		Controller_StaticValues.highScore = 600;
		Run("load SubmitScoreUI", "wait 0.02");
		Assert.Equal("600", Label("ScoreText"));
		Assert.Matches("^character_([1-9]|10)$", Sprite("Character"));
		// With no name entered the submit sends nothing to the server.
		Run("click submitButtonClick", "wait 0.02");
		Assert.DoesNotContain("savescore", log.ToString());
		Run("click editButtonClick");
		Assert.True(Active("NameSprite"));
		Run("type NameText Bob", "click character_id character_7", "click submitButtonClick");
		Assert.Equal("Submitting Score...", Label("NoticeBoardText"));
		Assert.Equal("character_7", Sprite("Character"));
		Run("wait 0.02");
		Assert.Equal("Submit Score Successfully!!!", Label("NoticeBoardText"));
		Assert.Equal("Bob", PlayerPrefs.GetString("NameId"));
		// These submits reuse the name Bob saved above.
		foreach (int score in new[] { 100, 101, 201, 501, 1001 }) Submit(score);
		Run("load ScoreUI", "wait 0.5", "click ClickOnTopTen");
		string[] rows = Enumerable.Range(0, 6).Select(i => Label("Score_" + i) + ":" + Enumerable.Range(1, 5).Count(s => Active("Star_" + s + "_" + i))).ToArray();
		// Stars rise with score: 100 gets 1, 101 gets 2, 201 gets 3, 501 and 600 get 4, 1001 gets
		// 5.
		Assert.Equal(new[] { "1001:5", "600:4", "501:4", "201:3", "101:2", "100:1" }, rows);
		// Row 1 holds Bob's 600, shown with the chosen character 7.
		Assert.Equal("character_7", Sprite("Icon_1"));
		Run("load SubmitScoreUI", "wait 0.02", "click closeButtonClick", "wait 0.02");
		Assert.Equal("Scene_MainMenu", Application.loadedLevelName);
	}
}
