/*
 * Tests startup from fresh PlayerPrefs. The first start saves sound on and 1000 money as defaults,
 * and later starts read edited values back into Controller_StaticValues. The privacy prompt shows
 * until it is accepted and stays hidden after a restart. The main menu scene keeps the objects
 * that persist across scenes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void FirstStartSavesDefaultsAndLaterStartsReadThemBack()
	{
		Assert.Equal(1, PlayerPrefs.GetInt("isSound"));
		Assert.Equal(1000, PlayerPrefs.GetInt("currentMoney"));
		Assert.Equal(1000, Controller_StaticValues.currentMoney);
		PlayerPrefs.SetInt("currentMoney", 2500);
		PlayerPrefs.SetInt("isSound", 0);
		Restart();
		Assert.Equal(2500, Controller_StaticValues.currentMoney);
		Assert.Equal(0, Controller_StaticValues.isSound);
	}

	[Fact]
	public void PrivacyPolicyIsAskedOnceAndTheMenuKeepsTheEngineObjects()
	{
		Assert.True(Active("UI Root/privacy_policy_prompt"));
		Run("click PrivacyPolicyAccept");
		Assert.False(Active("UI Root/privacy_policy_prompt"));
		Restart();
		Assert.False(Active("UI Root/privacy_policy_prompt"));
		ToMainMenu();
		Assert.Equal("Scene_MainMenu", Application.loadedLevelName);
		string[] names = Engine.Objects().Select(o => o.name).ToArray();
		// These objects must outlive the scene change to the menu.
		Assert.Subset(names.ToHashSet(), new[] { "Controller_StaticValues", "Controller_AchieManager", "StoreManager", "NonDestructible" }.ToHashSet());
		Assert.NotNull(Find("UI Root").GetComponent<Controller_MainMenu>());
	}
}
