using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	// Each crash counts one failure; the third offers the rewarded video, which unlocks and loads
	// the next level when finished.
	[Fact]
	public void GameOverCountsEachCrashOnceAndTheThirdOffersTheVideo()
	{
		General.levelfailcounter = 0;
		PlayerPrefs.SetInt("Level2", 0);
		Open(2);
		for (int crash = 1; crash <= 3; crash++)
		{
			Send("CrashZone", "OnTriggerEnter", "Rickshaw");
			Wait(1.9f);
			Assert.Equal(1f, Time.timeScale);
			Wait(0.2f);
			Assert.Equal(0f, Time.timeScale);
			Assert.False(Find("Controls").activeSelf);
			Wait(0.5f);
			Assert.True(Get<UIPanel>("GameOverPanel").alpha > 0f);
			Assert.Equal(crash, General.levelfailcounter);
			Assert.Equal(crash == 3, Get<UILabel>("RewardedVideoLabel").enabled);
			Assert.Equal(crash == 3 ? 1 : 0, Count("AdMob show interstitial"));
			if (crash < 3)
			{
				Send("General", "restartlevelbutton");
				Wait(0.04f);
			}
		}
		Send("General", "ShowRewardedVideo");
		Wait(0.02f);
		Assert.Equal(1, PlayerPrefs.GetInt("Level2"));
		Assert.Equal("Level 2", Application.loadedLevelName);
	}
}
