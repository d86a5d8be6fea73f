/*
 * Checks pieces of the level menu one at a time on bare GameObjects: the small-level button's
 * label, star sprite and click, the star sprite's refresh each time it is activated, the
 * statistics panel's sprite names, and the one-time move of old unlock keys into per-level keys in
 * PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void ALevelButtonShowsItsNumberAndStarsAndItsClickLoadsThatLevelFromTheMenu()
	{
		Scene.New();
		var button = new GameObject("SmallLevel");
		var level = button.AddComponent<SmallLevel>();
		level.labLevel = button.AddComponent<UILabel>();
		level.sprStar = button.AddComponent<UISprite>();
		level.Init(1, 2);
		level.SetStars(2);
		// Init(1, 2) counts from 0, so the label and the loaded scene name add 1: small level 2
		// shows 3, and the click loads Level_2_3.
		Assert.Equal("3", level.labLevel.text);
		Assert.Equal("stars_2", level.sprStar.spriteName);
		button.SendMessage("OnClick");
		Assert.Equal(1, GlobalManager.curBigLevel);
		Assert.Equal(2, GlobalManager.curSmallLevel);
		Assert.True(GlobalManager.isRunFromMenu);
		Assert.Equal("Level_2_3", Application.loadedLevelName);
	}

	[Fact]
	public void TheStarSpriteShowsTheCurrentScoreEachTimeItIsShown()
	{
		Scene.New();
		var stars = Level.Prefab("Stars", typeof(UISprite), typeof(SprLevelStarInfo));
		GlobalManager.curSmallLevelScore = 3;
		stars.SetActive(true);
		Assert.Equal("stars_3", stars.GetComponent<UISprite>().spriteName);
		stars.SetActive(false);
		GlobalManager.curSmallLevelScore = 1;
		stars.SetActive(true);
		Assert.Equal("stars_1", stars.GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void TheStatisticsPanelShowsTheCountAndTheNoSpritesWhereNotKeptAndHidesThem()
	{
		Scene.New();
		var panel = Scene.Add<PnlStatistics>();
		panel.labCount = Scene.Add<UILabel>();
		panel.sprNext = Scene.Add<UISprite>();
		panel.sprExpert = Scene.Add<UISprite>();
		panel.sprExpert.spriteName = "expert_levels_unlocked";
		// A false flag adds _no to that sprite's name, and a true one leaves the name as it was.
		panel.SetInfo("12", false, true);
		Assert.Equal("12", panel.labCount.text);
		Assert.Equal("next_section_unlocked_no", panel.sprNext.spriteName);
		Assert.Equal("expert_levels_unlocked", panel.sprExpert.spriteName);
		panel.SetInfo("12", true, false);
		Assert.Equal("expert_levels_unlocked_no", panel.sprExpert.spriteName);
		panel.HideInfo();
		Assert.False(panel.sprNext.gameObject.activeSelf);
		Assert.False(panel.sprExpert.gameObject.activeSelf);
	}

	[Fact]
	public void OldUnlockDataBecomesTheNewPerLevelUnlocksOnce()
	{
		Scene.New();
		// PlayerPrefs is static and kept in memory across tests, so these keys are zeroed first.
		// The migration flag at 0 lets the migration run.
		foreach (var key in new[] { "RobotBros_HasMigrateUnlockData", "UnlockLevel_2_3", "UnlockAdvLevel_1_4", "UnlockLevel_3_0" })
			PlayerPrefs.SetInt(key, 0);
		PlayerPrefs.SetInt("CurUnlockBigLevel", 2);
		PlayerPrefs.SetInt("CurUnlockSmallLevel", 3);
		PlayerPrefs.SetInt("AdvUnlockCount_1", 4);
		Scene.Add<MigrateUnlockData>();
		Scene.Play(0.02f);
		// An old unlock at big 2, small 3 unlocks earlier levels such as 1_8 and 2_2 but not 2_3
		// itself. The advanced count 4 unlocks 1_3 but not 1_4.
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockLevel_1_8"));
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockLevel_2_2"));
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockLevel_2_3"));
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockAdvLevel_1_3"));
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockAdvLevel_1_4"));
		PlayerPrefs.SetInt("CurUnlockBigLevel", 4);
		Scene.Add<MigrateUnlockData>();
		Scene.Play(0.02f);
		// With the flag set by the first run, a second run ignores the raised old value and leaves
		// 3_0 locked.
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockLevel_3_0"));
	}
}
