/*
 * Tests drive the main menu through scripted commands (clicks, swipes, key presses, waits) and
 * then check sprite names, which objects are active, saved PlayerPrefs values and the log of calls
 * made to the Android side. The constructor takes every test to the main menu first. Several tests
 * call Restart and ToMainMenu again so that values written to PlayerPrefs are read back at
 * startup.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
	const string Buttons = "UI Root/MainMenu/Butons_MainMenu/";

	public MainMenuTests() { ToMainMenu(); }

	/// <summary>
	/// Checks the prev, current and next sprites in that order, and that only Detail_&lt;detail&gt;
	/// among the six indicators under the current button is enabled. A detail outside 1 to 6 would
	/// expect all six to be off.
	/// </summary>
	void AssertCarousel(string prev, string current, string next, int detail)
	{
		Assert.Equal(new[] { prev, current, next }, new[] { Sprite(Buttons + "Button_Prev"), Sprite(Buttons + "Button_Current"), Sprite(Buttons + "Button_Next") });
		for (int i = 1; i <= 6; i++)
			Assert.Equal(i == detail, Find(Buttons + "Button_Current/Detail_" + i).GetComponent<UISprite>().enabled);
	}

	[Fact]
	public void CarouselMovesRoundTheOptionsAndOpensTheCurrentOne()
	{
		// From the opening state one Next gives play, Sound On, Achivement, so play is current
		// before the click.
		Run("click Clicked_Next");
		AssertCarousel("play", "Sound On", "Achivement", 3);
		Assert.Equal("Button", Find(Buttons + "Button_Current").animation.playing);
		// Two Prev clicks step back through play to About us, whose indicator is 1, while play's
		// is 2 and Sound On's is 3.
		Run("click Clicked_Prev", "click Clicked_Prev");
		AssertCarousel("Help", "About us", "play", 1);
		// One more Prev moves from About us (1) to Help (6), so the indicators run across the ends
		// of the six options.
		Run("click Clicked_Prev");
		AssertCarousel("Licence", "Help", "About us", 6);
		// A 40-unit swipe leaves the carousel where it was.
		Run("swipe 40");
		AssertCarousel("Licence", "Help", "About us", 6);
		// Negative 200-unit swipes step forward like Next: Help, then About us, then play.
		Run("swipe -200", "swipe -200");
		AssertCarousel("About us", "play", "Sound On", 2);
		// A positive swipe steps back like Prev.
		Run("swipe 200");
		AssertCarousel("Help", "About us", "play", 1);
		Run("click Clicked_CurrentButton");
		Assert.True(Active("UI Root/AboutMenu"));
		Assert.False(Active("UI Root/MainMenu"));
	}

	[Fact]
	public void PlayResetsTheWavesAndOpensTheGarageHalfASecondLater()
	{
		Controller_StaticValues.currentWave = 7;
		Controller_StaticValues.switchToWave = 8;
		// At 0.4 s after the click the loading screen is up and the waves are already reset, but
		// the scene has not changed yet.
		Run("click Clicked_Play", "wait 0.4");
		Assert.True(Active("UI Root/LoadingMenu"));
		Assert.False(Active("UI Root/MainMenu"));
		Assert.Equal(0, Controller_StaticValues.currentWave);
		Assert.Equal(1, Controller_StaticValues.switchToWave);
		Assert.Equal("Scene_MainMenu", Application.loadedLevelName);
		// By 0.6 s in total the garage scene has loaded.
		Run("wait 0.2");
		Assert.Equal("Scene_Garage", Application.loadedLevelName);
	}

	[Fact]
	public void SoundTurnsTheMusicOffAndOnAndIsSaved()
	{
		AudioSource music = Find("Controller_StaticValues").audio;
		Assert.True(music.isPlaying);
		Run("click Clicked_Sound");
		Assert.False(music.isPlaying);
		Assert.Equal("no-sound", Sprite("UI Root/sound"));
		Assert.Equal(0, PlayerPrefs.GetInt("isSound"));
		// After a restart the music stays off, so startup reads isSound back from PlayerPrefs.
		Restart();
		Assert.False(Find("Controller_StaticValues").audio.isPlaying);
		ToMainMenu();
		Assert.Equal("no-sound", Sprite("UI Root/sound"));
		Run("click Clicked_Sound");
		Assert.True(Find("Controller_StaticValues").audio.isPlaying);
		Assert.Equal("Sound On", Sprite("UI Root/sound"));
		Assert.Equal(1, PlayerPrefs.GetInt("isSound"));
	}

	[Fact]
	public void AchievementScreenShowsTheSavedCountsAndTheirDetails()
	{
		// With two distance achievements and one delivery achievement saved, tiles 1, 2 and 9 are
		// expected unlocked and the other nine locked.
		PlayerPrefs.SetInt("achie_OpenDistance", 2);
		PlayerPrefs.SetInt("achie_OpenDelivary", 1);
		// Restart makes startup read the counts just written.
		Restart();
		ToMainMenu();
		Run("click Clicked_Achievment");
		Assert.True(Active("UI Root/Achievment"));
		Assert.Equal("Press Any Achievment to see details. ", Label("UI Root/Achievment/Detail"));
		bool[] locked = new bool[12];
		for (int i = 0; i < 12; i++) locked[i] = Active("UI Root/Achievment/Achi_" + (i + 1) + "/isLocked");
		Assert.Equal(new[] { false, false, true, true, true, true, true, true, false, true, true, true }, locked);
		// A locked tile still shows its details when clicked.
		Run("click Clicked_Achieve_10");
		Assert.Equal("TOWN TRAVELLER - Make 50 Successful Customer Drop.", Label("UI Root/Achievment/Detail"));
	}

	[Fact]
	public void LicenceScreenStaysWithinNineAndUnlocksUpToTheEarnedLicence()
	{
		// With no crash achievement reached, startup has nothing from which to award a licence
		// beyond the saved 3.
		PlayerPrefs.SetInt("achie_OpenCrash", 0);
		PlayerPrefs.SetInt("totalLicence", 3);
		Restart();
		ToMainMenu();
		Run("click Clicked_License");
		Assert.True(Active("UI Root/LicenseMenu/Lic_1"));
		// Background marks a licence that is not yet earned, so Lic_1 has none.
		Assert.False(Active("UI Root/LicenseMenu/Lic_1/Background"));
		// Prev on the first licence stays on Lic_1.
		Run("click Clicked_PrevLicence");
		Assert.True(Active("UI Root/LicenseMenu/Lic_1"));
		Run("click Clicked_NextLicence", "click Clicked_NextLicence");
		Assert.False(Active("UI Root/LicenseMenu/Lic_1"));
		Assert.False(Active("UI Root/LicenseMenu/Lic_3/Background"));
		// Lic_4 lies past the three earned licences, so its Background shows.
		Run("click Clicked_NextLicence");
		Assert.True(Active("UI Root/LicenseMenu/Lic_4/Background"));
		// Eight more Next clicks from Lic_4 would pass 12, yet the screen stops at Lic_9.
		for (int i = 0; i < 8; i++) Run("click Clicked_NextLicence");
		Assert.True(Active("UI Root/LicenseMenu/Lic_9"));
		Assert.True(Active("UI Root/LicenseMenu/Lic_9/Background"));
	}

	[Fact]
	public void AboutAndHelpOpenFromTheMainMenuOnlyAndBackReturns()
	{
		// Help clicked while About is open is ignored, because these screens open only from the
		// main menu.
		Run("click Clicked_About", "click Clicked_Help");
		Assert.True(Active("UI Root/AboutMenu"));
		Assert.False(Active("UI Root/HelpMenu"));
		Run("click Clicked_Back");
		Assert.True(Active("UI Root/MainMenu"));
		Assert.False(Active("UI Root/AboutMenu"));
		// Escape works as Back on the Help screen.
		Run("click Clicked_Help", "key Escape");
		Assert.False(Active("UI Root/HelpMenu"));
		Assert.True(Active("UI Root/MainMenu"));
	}

	[Fact]
	public void BackKeyOnTheMainMenuShowsTheExitPromptWhoseNoOrASecondBackReturnsAndYesQuits()
	{
		// The first Escape swaps the main menu for the exit prompt and asks the Android side to
		// hide ads.
		Run("key Escape");
		Assert.False(Active("UI Root/MainMenu"));
		Assert.True(Active("UI Root/ExitPrompt"));
		Assert.Contains("android: hideAds(True)", log.ToString());
		// A second Escape closes the prompt, clears both gamelogic_engine flags and hides the
		// plus-one button.
		Run("key Escape");
		Assert.False(gamelogic_engine.is_show_prompt);
		Assert.False(gamelogic_engine.is_active_menu);
		Assert.True(Active("UI Root/MainMenu"));
		Assert.Contains("android: hideplusOneButton(True)", log.ToString());
		// No brings the main menu back by 0.02 s after the click.
		Run("key Escape", "click Clicked_No", "wait 0.02");
		Assert.True(Active("UI Root/MainMenu"));
		Assert.False(Active("UI Root/ExitPrompt"));
		Run("key Escape", "click Clicked_Yes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TutorialOptionFlipsInTheHelpMenuAndIsSaved()
	{
		// After a click from the main menu the tick is expected to show; inside Help each click
		// flips it and saves 0 or 1 to showTut2.
		Run("click Clicked_ShowTutorial");
		Assert.True(Active("UI Root/tickMark"));
		Run("click Clicked_Help", "click Clicked_ShowTutorial");
		Assert.False(Active("UI Root/tickMark"));
		Assert.Equal(0, PlayerPrefs.GetInt("showTut2"));
		Run("click Clicked_ShowTutorial");
		Assert.True(Active("UI Root/tickMark"));
		Assert.Equal(1, PlayerPrefs.GetInt("showTut2"));
	}

	[Fact]
	public void PrivacyPolicyOpensAtTheTopAndClosesByButtonOrBackKey()
	{
		const string Prompt = "UI Root/privacy_policy_prompt";
		UIScrollBar bar = Find(Prompt + "/Draggable/LagPosition/DragTilt/Panel/Quest Log/Scroll Bar").GetComponent<UIScrollBar>();
		// The scroll bar is moved away from the top, so the next check shows that opening the
		// prompt resets it to 0.
		bar.value = 0.7f;
		Run("click OnPrivacyClick");
		Assert.True(Active(Prompt));
		Assert.Equal(0, bar.value);
		Run("click OnprivacyBackClick");
		Assert.False(Active(Prompt));
		Run("click OnPrivacyClick", "key Escape");
		Assert.False(Active(Prompt));
		Assert.True(Active("UI Root/MainMenu"));
	}

	[Fact]
	public void LeaderboardButtonSignsInThenShowsAndAStartSubmitsTheHighScore()
	{
		// The first click only asks the Android side to sign in; neither the leaderboard nor a
		// score submission is requested yet.
		Run("click Clicked_Facebook");
		Assert.Contains("android: onSignInButtonClicked()", log.ToString());
		Assert.DoesNotContain("onShowLeaderboardsRequested", log.ToString());
		Assert.DoesNotContain("submitScoreOnGBoard", log.ToString());
		// The second click, after sign-in was asked for, requests the leaderboard.
		Run("click Clicked_Facebook");
		Assert.Contains("android: onShowLeaderboardsRequested()", log.ToString());
		PlayerPrefs.SetInt("highScore", 420);
		// Reloading the menu scene submits the saved highScore under the Best Score board.
		Run("load Scene_MainMenu", "wait 0.02");
		Assert.Contains("android: submitScoreOnGBoard(420, Best Score)", log.ToString());
	}

	[Fact]
	public void ShareHandsTheShareTextToTheActivity()
	{
		Run("click Clicked_Share");
		Assert.Contains("android: ShareOption( check it out 'City Furious Driver'", log.ToString());
	}
}
