/*
 * Checks the game's daily login streak, daily item parsing, internet time fallback, road section
 * math, tutorial step flow and the Fortumo demo purchase against their expected results. Most
 * tests clear PlayerPrefs and load the "game" scene, drive it with Play commands and frame counts,
 * then read static instances or saved preferences. The Fortumo test changes a static proxy answer
 * and puts it back when it ends.
 */
using System;
using FortumoPay;
using UnityEngine;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests {
	// Days since the saved login, the saved run; the run, day 1's items and the claim flag after.
	[Theory]
	[InlineData(1, 2, 3, "5", 0)]
	[InlineData(3, 4, 1, "1", 0)]
	[InlineData(0, 2, 2, "5", 1)]
	[InlineData(1, 5, 1, "1", 0)]
	public void DailyStreakCountsOnlyTheNextDayAndStartsOverPastTheLastDay(int daysAgo, int saved, int run, string firstItems, int claimed) {
		// Trace of the rows: one day ago with 2 saved gives 3; three days ago restarts at 1 with
		// items "1"; the same day keeps 2 and the claim flag 1; one day ago with 5 saved starts
		// over at 1.
		PlayerPrefs.DeleteAll();
		// The saved date is the server's local calendar date minus daysAgo, so a value of 0 means
		// today.
		PlayerPrefs.SetString("LastLoginDateTime", Play.ServerDate.ToLocalTime().Date.AddDays(-daysAgo).ToString("yyyy-MM-dd"));
		PlayerPrefs.SetInt("ContinueLoginNumber", saved);
		PlayerPrefs.SetInt("bExchange", 1);
		PlayerPrefs.SetString("DailyItem1", "5");
		Play.Scene("game");
		// The assertions read the plugin's state and PlayerPrefs only after these 105 frames have
		// run.
		Play.Run("frames 105");
		Assert.Equal(run, DailyLoginPlugin.m_pIns.m_continueLoginNumber);
		Assert.Equal(firstItems, DailyLoginPlugin.m_pIns.m_dailyItem[0]);
		Assert.Equal(claimed, PlayerPrefs.GetInt("bExchange", -1));
		Assert.Equal(run, PlayerPrefs.GetInt("ContinueLoginNumber", -1));
	}

	[Fact]
	public void DailyItemDigitsJoinAMinusAndSkipUnknownIds() {
		PlayerPrefs.DeleteAll();
		Play.Scene("game");
		Play.Run("frames 105");
		// Overwrites the first daily item after the plugin has loaded, so the exchange uses "-319"
		// and not anything saved before.
		DailyLoginPlugin.m_pIns.m_dailyItem[0] = "-319";
		Play.Run("send UIController Invoke_DailyExchange");
		Assert.Equal(300, GameUIController.m_pIns.TotalMoney);

		int coins = Play.Count("Pic_Item_01_DoubleCoins");
		// The log has to show "-3" read as the id and the "pic Id == 0" branch for the unknown id,
		// while exactly one more double coins picture appears.
		string log = Play.Run("send UIController Invoke_GetItemPic 2-350");
		Assert.Contains("IdString:  -3 Int:  -3", log);
		Assert.Contains("pic Id == 0", log);
		Assert.Equal(coins + 1, Play.Count("Pic_Item_01_DoubleCoins"));
	}

	[Fact]
	public void WithoutInternetTimeTheRewardNeverShows() {
		PlayerPrefs.DeleteAll();
		Play.Scene("game");
		// Points the time server at a closed local port, so the request fails and the 300 frames
		// run with no internet time.
		Play.Run("set DailyTime DailyTime.m_TimeServerUrl http://127.0.0.1:1/", "frames 300");
		Assert.Equal(-1, DailyTime.m_pIns.m_getInternetTimeResult);
		Assert.Equal(0, Play.Count("Pic_Gold_01"));
		// An empty string here means the failed fetch saved no login date.
		Assert.Equal("", PlayerPrefs.GetString("LastLoginDateTime", ""));
	}

	[Fact]
	public void RoadSectionsClampAndTheTurnPointIsCrossedOnce() {
		RoadInfo road = RoadInfoManager.GetSingleton().GetRoadInfo(RoadID.RoadID_Tutorial_01);
		// Positions before the start clamp to section 0, and positions past the end clamp to 5,
		// the last index.
		Assert.Equal(0, road.CalPosInSectionIndex(new Vector3(0, 0, -5)));
		Assert.Equal(4, road.CalPosInSectionIndex(new Vector3(0, 0, 45)));
		Assert.Equal(5, road.CalPosInSectionIndex(new Vector3(0, 0, 1000)));
		// Only z 60.5 counts for section 1; 59.5 and 61.5 on either side do not.
		Assert.True(road.BReachTurnPoint(new Vector3(0, 0, 60.5f), 1));
		Assert.False(road.BReachTurnPoint(new Vector3(0, 0, 61.5f), 1));
		Assert.False(road.BReachTurnPoint(new Vector3(0, 0, 59.5f), 1));
		Assert.Null(RoadInfoManager.GetSingleton().GetRoadInfo((RoadID)99));
		Assert.Equal(3.5f, Common.GetSectionCameraHeight(SectionType.SECTION_LOW_SLOPE));
		// Compared to 4 decimal places.
		Assert.Equal(8.36f, Common.GetSectionCameraHeight(SectionType.SECTION_HIGH_COMPLETE), 4);
		Assert.Equal(5.93f, Common.GetSectionCameraHeight(SectionType.SECTION_NORMAL_BOTH_TURNING));
	}

	[Fact]
	public void TheLastAndAnUnknownRoadLeadToTheRightRoad() {
		Play.Scene("game");
		TutorialManager manager = Play.Component<TutorialManager>("Tutorial");
		Play.Run("frames 1");
		// The last road maps to itself, while id 99 and index 10 both fall back to Tutorial_01.
		Assert.Equal(RoadID.RoadID_Tutorial_25, manager.GetNextRoadID(RoadID.RoadID_Tutorial_25));
		Assert.Equal(RoadID.RoadID_Tutorial_01, manager.GetNextRoadID((RoadID)99));
		Assert.Equal(RoadID.RoadID_Tutorial_01, manager.GetRoadIDByIndex(10));
	}

	[Fact]
	public void HeroDeathRetriesTheAttackAndDeathSteps() {
		Play.Scene("game");
		TutorialManager manager = Play.Component<TutorialManager>("Tutorial");
		// Finishes turn, jump and tilt, hides Monster1, then kills the hero during the attack step
		// at index 3.
		Play.Run("frames 1", "send Tutorial StartTutorial", "send TutorialTurn EndTutorial", "send TutorialJump EndTutorial",
			"send TutorialTilt EndTutorial", "set Monster1 Renderer.enabled false", "send Tutorial ProcessMessage HERO_DIE");
		TutorialAttack attack = (TutorialAttack)manager.m_Tutorials[3];
		Assert.Equal(TUTORIAL_STATE.DOING, attack.m_pState);
		Assert.True(attack.m_TryAgainTip.animation.IsPlaying("TryAgainTip"));
		Assert.True(Play.Component<Renderer>("Monster1").enabled);

		// Once the death step at index 4 is running, a second hero death sends it back to PREPARE
		// and Life is 3.
		Play.Run("send TutorialAttack EndTutorial", "send Death BeAttack 0", "frames 300");
		Assert.Equal(TUTORIAL_STATE.DOING, manager.m_Tutorials[4].m_pState);
		Play.Run("send Tutorial ProcessMessage HERO_DIE");
		Assert.Equal(TUTORIAL_STATE.PREPARE, manager.m_Tutorials[4].m_pState);
		Assert.Equal(3, DeathLogic.m_pIns.m_Life);
	}

	[Fact]
	public void ADisabledTutorialOnlyResetsAndIgnoresMessages() {
		Play.Scene("game");
		TutorialManager manager = Play.Component<TutorialManager>("Tutorial");
		// The start and the death message come after m_Enable is set to false, so the steps and
		// tips stay as they were.
		Play.Run("frames 1", "set Tutorial TutorialManager.m_Enable false", "send Tutorial StartTutorial",
			"send Tutorial ProcessMessage HERO_DIE", "frames 300");
		Assert.Equal(TUTORIAL_STATE.INIT, manager.m_Tutorials[0].m_pState);
		Assert.False(((TutorialTurn)manager.m_Tutorials[0]).m_TryAgainTip.animation.IsPlaying("TryAgainTip"));
		Assert.False(((TutorialJump)manager.m_Tutorials[1]).m_NiceJobTip.renderer.enabled);
	}

	[Fact]
	public void FortumoDemoTakesABilledAnswer() {
		// The proxy answer is static, so the finally block puts back Failed and later tests do not
		// get a Billed answer.
		FortumoInternalProxy.m_Answer = MessageStatus.Billed;
		try {
			Play.Scene("fortumo");
			string log = Play.Run("frames 1", "click Buy", "frames 2");
			Assert.Contains("Subscription bought (A)", log);
			Assert.Contains("Subscription bought (B)", log);
			Assert.Contains("Has subscription", Host.GuiText);
			Assert.Equal(MessageStatus.Billed, Fortumo.GetNonConsumablePaymentStatus("Snail Race"));
		} finally {
			FortumoInternalProxy.m_Answer = MessageStatus.Failed;
		}
	}
}
