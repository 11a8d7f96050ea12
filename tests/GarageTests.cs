/*
 * Tests the garage scene, which the constructor reaches from the main menu. The five cars are
 * browsed as a ring, with the previous and next neighbours shown beside the current car. Cars and
 * upgrade options are bought with the money in Controller_StaticValues, and the unlock arrays are
 * saved through PlayerPrefsX as comma-joined strings. Choices made here are checked on the car in
 * the game scene or after a Restart, and the exits lead to the game, the main menu and the store.
 */
using UnityEngine;
using Xunit;

public class GarageTests : GameTest
{
	/// <summary>
	/// The positions of the three slots in which a car can be shown.
	/// </summary>
	static readonly Vector3 Current = new Vector3(0, -0.5f, 0), Prev = new Vector3(-7, -0.5f, 1), Next = new Vector3(6, -0.5f, 0);

	public GarageTests() { ToGarage(); }

	/// <summary>
	/// Checks that only the three named cars are active, each in its slot. For example, (5, 1, 2)
	/// means car 5 is at Prev, car 1 at Current and car 2 at Next, while cars 3 and 4 are hidden.
	/// </summary>
	static void AssertShowing(int prev, int current, int next)
	{
		for (int i = 1; i <= 5; i++)
		{
			GameObject car = Find("UI Root/car_" + i);
			Assert.Equal(i == prev || i == current || i == next, car.activeSelf);
			if (car.activeSelf) Assert.Equal(i == current ? Current : i == prev ? Prev : Next, car.transform.position);
		}
	}

	[Fact]
	public void BrowsingShowsACarWithItsNeighboursAndWhetherItIsUnlocked()
	{
		AssertShowing(5, 1, 2);
		Assert.True(Active("UI Root/gameStartButton"));
		Assert.False(Active("UI Root/isCarLocked"));
		// The left arrow and a swipe of -200 each step forward one car; a swipe of 200 steps back.
		// Car 2 is locked, so the buy button and the lock are shown and the start button is
		// hidden.
		Run("click Clicked_LeftArrow");
		AssertShowing(1, 2, 3);
		Assert.False(Active("UI Root/gameStartButton"));
		Assert.True(Active("UI Root/isCarLocked"));
		Assert.True(Active("UI Root/buy"));
		Run("swipe -200");
		AssertShowing(2, 3, 4);
		// From car 3, a swipe of 200 goes back to car 2, and two right-arrow clicks go 2 → 1 → 5,
		// wrapping past the first car.
		Run("swipe 200", "click Clicked_RightArrow", "click Clicked_RightArrow", "wait 0.02");
		AssertShowing(4, 5, 1);
		// Locked car 5's sprite is red. Choosing unlocked car 1 turns its sprite green and sets
		// car 5's back to white.
		Assert.Equal(Color.red, Find("UI Root/sprite_Car_5_1").GetComponent<UISprite>().color);
		Run("click Clicked_Car_1", "wait 0.02");
		AssertShowing(5, 1, 2);
		Assert.Equal(Color.green, Find("UI Root/sprite_Car_1_1").GetComponent<UISprite>().color);
		Assert.Equal(Color.white, Find("UI Root/sprite_Car_5_1").GetComponent<UISprite>().color);
	}

	[Fact]
	public void BuyingACarTakesItsPriceOnlyWhenTheMoneyIsThere()
	{
		Controller_StaticValues.currentMoney = 3000;
		// Car 2 costs 2500 against 3000 held, so buying leaves 500, saves it, and sets the second
		// entry of the unlock array.
		Run("click Clicked_Car_2", "click Clicked_BuyCar");
		Assert.True(Active("UI Root/Prompt_Buy"));
		Assert.False(Active("UI Root/leftArrow"));
		Assert.Equal("2500", Label("UI Root/Prompt_Buy/itemCost/Label"));
		Assert.Equal("3000", Label("UI Root/Prompt_Buy/inAccount/Label"));
		Run("click Clicked_Buy");
		Assert.Equal(500, Controller_StaticValues.currentMoney);
		Assert.Equal(500, PlayerPrefs.GetInt("currentMoney"));
		Assert.Equal(new[] { 1, 1, 0, 0, 0 }, PlayerPrefsX.GetIntArray("car_TotalUnlocked"));
		Assert.False(Active("UI Root/Prompt_Buy"));
		Assert.True(Active("UI Root/gameStartButton"));
		// Car 3 costs more than the 500 left, so the money and the array stay unchanged and the
		// noMoney animation plays.
		Run("click Clicked_Car_3", "click Clicked_BuyCar", "click Clicked_Buy");
		Assert.Equal(500, Controller_StaticValues.currentMoney);
		Assert.Equal("default", Find("UI Root/noMoney").animation.playing);
		Assert.Equal(new[] { 1, 1, 0, 0, 0 }, PlayerPrefsX.GetIntArray("car_TotalUnlocked"));
		Run("click Clicked_Cancel");
		Assert.False(Active("UI Root/Prompt_Buy"));
		Assert.True(Active("UI Root/leftArrow"));
		Controller_StaticValues.currentMoney = 10000;
		// Exactly 10000 buys car 4 and leaves 0. A swipe while the prompt is open does not change
		// which car is bought, so the fourth entry is set.
		Run("click Clicked_Car_4", "click Clicked_BuyCar", "swipe 200", "click Clicked_Buy");
		Assert.Equal(0, Controller_StaticValues.currentMoney);
		Assert.Equal(new[] { 1, 1, 0, 1, 0 }, PlayerPrefsX.GetIntArray("car_TotalUnlocked"));
	}

	[Fact]
	public void SpeedOptionsShowTheirStateAndABoughtOptionIsUnlockedSavedAndSelectable()
	{
		const string Options = "UI Root/Options_TopSpeed/";
		Run("click Clicked_GetSpeedOptions");
		Assert.Equal("Options_In", Find("UI Root/Options_TopSpeed").animation.playing);
		Assert.False(Active(Options + "Button_Option_1/IsLocked"));
		Assert.True(Active(Options + "Button_Option_1/IsSelected"));
		Assert.True(Active(Options + "Button_Option_2/IsLocked"));
		Assert.Equal(0.25f, Find("UI Root/Background/Button_HandleTopSpeed/CurrentValue/Meter").GetComponent<UISprite>().fillAmount);
		Controller_StaticValues.currentMoney = 5000;
		// Speed_1 is the second speed option (Button_Option_2). It costs 3000, unlocks entry 1 of
		// the speed array, leaves the car array alone and raises totalCarValue to 2.
		Run("click Clicked_Speed_1");
		Assert.True(Active("UI Root/Prompt_Buy"));
		Assert.Equal("3000", Label("UI Root/Prompt_Buy/itemCost/Label"));
		Run("click Clicked_Buy");
		Assert.Equal(2000, Controller_StaticValues.currentMoney);
		Assert.Equal(new[] { 1, 1, 0, 0 }, PlayerPrefsX.GetIntArray("speed_TotalUnlocked"));
		Assert.Equal(new[] { 1, 0, 0, 0, 0 }, PlayerPrefsX.GetIntArray("car_TotalUnlocked"));
		Assert.Equal(2, Controller_StaticValues.totalCarValue);
		Assert.False(Active(Options + "Button_Option_2/IsLocked"));
		Assert.False(Active("UI Root/Prompt_Buy"));
		Run("click Clicked_Speed_1");
		// Selecting it sets the top speed to 100 and saves index 1, and the meter goes from 0.25
		// to 0.5.
		Assert.Equal(100f, Controller_StaticValues.carSpeed_Top);
		Assert.Equal(1, PlayerPrefs.GetInt("speed_CurrentSelected"));
		Assert.True(Active(Options + "Button_Option_2/IsSelected"));
		Assert.False(Active(Options + "Button_Option_1/IsSelected"));
		Assert.Equal(0.5f, Find("UI Root/Background/Button_HandleTopSpeed/CurrentValue/Meter").GetComponent<UISprite>().fillAmount);
		Run("click Clicked_Ok_TopSpeed");
		Assert.Equal("Options_Out", Find("UI Root/Options_TopSpeed").animation.playing);
		// After a Restart and a second visit to the garage, the top speed, the unlock and the
		// selection all come back from the PlayerPrefs file.
		Restart();
		ToGarage();
		Assert.Equal(100f, Controller_StaticValues.carSpeed_Top);
		Assert.False(Active(Options + "Button_Option_2/IsLocked"));
		Assert.True(Active(Options + "Button_Option_2/IsSelected"));
	}

	[Fact]
	public void EachOtherOptionGroupBuysAndSelectsItsOwnOption()
	{
		string[] groups = { "Texture", "Steer", "Repair", "Tyre" };
		string[] menus = { "Options_Textures", "Options_Steer", "Options_Repair", "Options_Tyre" };
		for (int g = 0; g < groups.Length; g++)
		{
			// The money is reset to 20000 on every pass, so the 17000 at the end reflects only the
			// last group's option 2 at 3000.
			Controller_StaticValues.currentMoney = 20000;
			Run("click Clicked_Get" + groups[g] + "Options", "click Clicked_" + groups[g] + "_2", "click Clicked_Buy", "click Clicked_" + groups[g] + "_2");
			Assert.Equal(new[] { 1, 0, 1, 0 }, PlayerPrefsX.GetIntArray(groups[g].ToLower() + "_TotalUnlocked"));
			Assert.Equal(2, PlayerPrefs.GetInt(groups[g].ToLower() + "_CurrentSelected"));
			Assert.False(Active("UI Root/" + menus[g] + "/Button_Option_3/IsLocked"));
			Assert.True(Active("UI Root/" + menus[g] + "/Button_Option_3/IsSelected"));
			Assert.Equal("Options_In", Find("UI Root/" + menus[g]).animation.playing);
			Run("click Clicked_Ok_" + groups[g]);
		}
		Assert.Equal(20000 - 3000, Controller_StaticValues.currentMoney);
		Assert.Equal(2, Controller_StaticValues.carTexture);
		Assert.Equal(2, Controller_StaticValues.tyreTexture);
		// Steer option 2 sets the steering range to 16 through 22.
		Assert.Equal(new[] { 16f, 22f }, new[] { Controller_StaticValues.carSTEER_Min, Controller_StaticValues.carSTEER_Max });
		Assert.Equal(new[] { 1, 0, 0, 0, 0 }, PlayerPrefsX.GetIntArray("car_TotalUnlocked"));
		Run("click Clicked_Exit", "wait 0.6");
		// Texture and tyre option 2 give the game car the car_3 and tyre_3 textures.
		Assert.Equal("car_3", Find("Car/Body").renderer.materials[0].textures["_MainTex"].name);
		Assert.Equal("tyre_3", Find("Car/Tyres").renderer.materials[0].textures["_MainTex"].name);
	}

	[Fact]
	public void ExitStartsTheGameWithTheCarShownAndBackOrMoreCoinsLeave()
	{
		// At 0.4 s the garage is still loaded, and by 0.6 s the game scene is loaded with the car
		// shown.
		Run("click Clicked_Exit", "wait 0.4");
		Assert.Equal(1, Controller_StaticValues.currentCarToLoad);
		Assert.Equal("Scene_Garage", Application.loadedLevelName);
		Run("wait 0.2");
		Assert.Equal("Scene_Game", Application.loadedLevelName);
		Assert.Contains(Engine.Objects(), o => o.name == "Car");
		// Escape leaves the garage for the main menu, and More Coins opens the store scene.
		Run("load Scene_Garage", "wait 0.02", "key Escape", "wait 0.6");
		Assert.Equal("Scene_MainMenu", Application.loadedLevelName);
		Run("load Scene_Garage", "wait 0.02", "click Clicked_MoreCoins", "wait 0.02");
		Assert.Equal("StoreScene", Application.loadedLevelName);
	}
}
