/*
 * Runs the example's scenes through Play, one fact for each behaviour of the game. Each fact loads
 * a scene, sends commands and frames, and checks positions, script states, output text and GUI
 * text. Play.Run returns output text, which the facts search for log lines and sound names.
 * Play.Get reads a member by the same path syntax as the get command and gives it back as text.
 * Host, PlayerPrefs, Fortumo and the scripts' m_pIns instances are static, so each fact loads or
 * resets what it uses first. The frame counts fit 0.02 s of game time a frame: J05's free camera
 * at speed 5 moves 1 in 10 frames.
 */
using System;
using FortumoPay;
using UnityEngine;
using Xunit;

// One test a job, from the example's scenes and typed commands.
public class JobTests {
	[Fact]
	public void J01_TiltMovesTheBoxToTheFilteredTiltWithoutOvershoot() {
		Play.Scene("tilt");
		Assert.Equal("1\n2\n3\n5\n", Play.Run("frames 1"));
		// The three numbers become one Vector3 through the tilt command; the box then reaches x
		// 0.2 after 10 frames (0.2 s) and 1 after 110.
		Play.Run("tilt 0.25 -0.5 0", "frames 10");
		Assert.Equal(0.2f, Play.Component<Transform>("Box").position.x, 3);
		Play.Run("frames 100");
		Assert.Equal(1f, Play.Component<Transform>("Box").position.x, 5);
		Assert.Equal(new[] { "acc x 0.25", "acc y -0.5", "acc delta 0", "max delta 0.5" }, Host.GuiText);
	}

	[Fact]
	public void J02_CameraFliesInChasesThenFollowsAtTheSectionHeight() {
		Play.Scene("game");
		// Most facts run one frame before sending messages, so every script has had its first
		// frame before the message arrives.
		Play.Run("frames 1", "send GameCamera StartAnim_Begin");
		Assert.False(Camera.main.orthographic);
		Assert.Equal(60, Camera.main.fieldOfView);
		Transform camera = Play.Component<Transform>("GameCamera");
		// 170 frames, 3.4 s, after StartAnim_Begin, the fly-in has ended at (4, 5.9, -25) with the
		// child camera looking straight at the runner.
		Play.Run("frames 170");
		Assert.Equal("START_ANIM_END", Play.Get("GameCamera", "CameraFocus.m_State"));
		Assert.Equal("(4.0, 5.9, -25.0)", camera.position.ToString());
		Assert.True(Vector3.Distance(Play.Component<Camera>("CameraShake").transform.forward,
			(Play.Component<Transform>("Runner").position - camera.position).normalized) < 0.001f);

		// The flag is set by reflection, as the inspector would set it; while it is true the
		// camera holds still over 50 frames.
		Play.Run("set GameUI GameUIController.m_PauseGame true", "frames 50");
		Assert.Equal("(4.0, 5.9, -25.0)", camera.position.ToString());
		Play.Run("set GameUI GameUIController.m_PauseGame false", "frames 60");
		Assert.Equal("FOLLOW", Play.Get("GameCamera", "CameraFocus.m_State"));
		Assert.True(Play.Component<Animation>("StartDoor").IsPlaying("DoorBreak"));
		Play.Run("frames 60");
		Assert.False(Play.Component<Animation>("StartDoor").IsPlaying("DoorBreak"));
		// In FOLLOW the camera trails the runner by 10 on z.
		Assert.Equal(Play.Component<Transform>("Runner").position.z - 10, camera.position.z, 3);

		// Over the high sections from world z 0 the height climbs 1 a second to 5.93 + 2.43.
		Play.Run("frames 150");
		// 25 frames are half a second, so at 1 a second the height gains 0.5.
		float y = camera.position.y;
		Play.Run("frames 25");
		Assert.Equal(y + 0.5f, camera.position.y, 3);
		Play.Run("frames 65");
		// 8.36 is 5.93 + 2.43, the height where the climb stops.
		Assert.Equal(8.36f, camera.position.y, 3);
	}

	[Fact]
	public void J03_ShakeReturnsToItsStartAndFixesWhileShakeFollowKeepsFollowing() {
		Play.Scene("game");
		// Shake starts from the camera's own place: after one frame x is within 0.1 of 0 and z is
		// still -44.
		Play.Run("frames 1", "send GameCamera StartShake", "frames 1");
		Transform camera = Play.Component<Transform>("GameCamera");
		Assert.InRange(camera.position.x, -0.1f, 0.1f);
		Assert.Equal(-44f, camera.position.z);
		Play.Run("frames 15");
		Assert.Equal("SHAKE", Play.Get("GameCamera", "CameraFocus.m_State"));
		Play.Run("frames 10");
		// The shake therefore ends between 16 and 26 frames (0.32 s to 0.52 s) after the message,
		// exactly back at its start of (0, 3.5, -44).
		Assert.Equal("FIX", Play.Get("GameCamera", "CameraFocus.m_State"));
		Assert.Equal("(0.0, 3.5, -44.0)", camera.position.ToString());

		Play.Run("send GameCamera StartMove", "send GameCamera StartShakeFollow", "frames 12");
		Assert.Equal("FOLLOW", Play.Get("GameCamera", "CameraFocus.m_State"));
		// The "1" is converted to the type of StartShakeFollow's parameter by Program.Send; with
		// it, the shake still runs 45 frames later and is over 10 frames after that.
		Play.Run("send GameCamera StartShakeFollow 1", "frames 45");
		Assert.Equal("SHAKE_FOLLOW", Play.Get("GameCamera", "CameraFocus.m_State"));
		Play.Run("frames 10");
		Assert.Equal("FOLLOW", Play.Get("GameCamera", "CameraFocus.m_State"));
		// FixCamera takes effect at once, with no frame in between.
		Play.Run("send GameCamera FixCamera");
		Assert.Equal("FIX", Play.Get("GameCamera", "CameraFocus.m_State"));
	}

	[Fact]
	public void J04_ResetToInitPutsTheCameraBackAndResetSnapsBehindTheRunner() {
		Play.Scene("game");
		// 300 frames let the fly-in finish before ResetToInit.
		Play.Run("frames 1", "send GameCamera StartAnim_Begin", "frames 300", "send GameCamera ResetToInit");
		Transform camera = Play.Component<Transform>("GameCamera");
		Assert.Equal("(0.0, 3.5, -44.0)", camera.position.ToString());
		// ResetToInit puts back the start camera: orthographic with size 5, facing -z after the
		// 180° turn set in Scenes, in state START_STAY.
		Assert.True(Camera.main.orthographic);
		Assert.Equal(5f, Camera.main.orthographicSize);
		Assert.Equal(-1f, camera.forward.z, 4);
		Assert.Equal("START_STAY", Play.Get("GameCamera", "CameraFocus.m_State"));

		// Reset places the camera at the runner plus (0, 5, 10) at once, with no frame run.
		Play.Run("send GameCamera Reset");
		Vector3 runner = Play.Component<Transform>("Runner").position;
		Assert.True(Vector3.Distance(runner + new Vector3(0, 5, 10), camera.position) < 0.001f);
		Assert.Equal("FOLLOW", Play.Get("GameCamera", "CameraFocus.m_State"));
	}

	[Fact]
	public void J05_FreeCameraTurnsOntoTheNextRoadAtTheTurnPoint() {
		Play.Scene("game");
		Transform free = Play.Component<Transform>("FreeCamera");
		Play.Run("frames 10");
		// 10 frames at speed 5 and 0.02 s a frame move the free camera by 1, from z -40 to -39.
		Assert.Equal(-39f, free.position.z, 3);
		string log = Play.Run("frames 600");
		// The output must contain the script's turn-point message within 600 frames.
		Assert.Contains("转弯点", log);
		Assert.Equal(RoadID.RoadID_Tutorial_04, SceneBuilder.m_pIns.GetCurrentRoad().m_ID);
		Assert.Equal("(0.0, 0.0, 20.0)", SceneBuilder.m_pIns.m_CurrentRoad.m_Obj.transform.position.ToString());
		// After the turn onto road 04 at (0, 0, 20), the free camera faces +x.
		Assert.Equal(1f, free.forward.x, 4);
		// Clicking Start puts the free camera at z -10 within one frame.
		Play.Run("click Start", "frames 1");
		Assert.Equal(-10f, free.position.z);
	}

	[Fact]
	public void J06_UICameraKeepsTwoToThreeAndTurnsTheFogBackOn() {
		Play.Scene("game");
		// 2 : 3 read back as text gives "0.6666667".
		Assert.Equal("0.6666667", Play.Get("UICamera", "Camera.aspect"));
		// The fog is switched off by hand so that the next frame shows who turns it back on.
		RenderSettings.fog = false;
		Play.Run("frames 1");
		Assert.True(RenderSettings.fog);
	}

	[Fact]
	public void J07_RingGrowsNinetyDegreesASecondAndTestStopsTime() {
		Play.Scene("circle");
		// 51 frames are just over 1 s, or about 90° of ring at 90° a second.
		Play.Run("frames 51");
		Assert.Equal("38", Play.Get("Ring", "MeshFilter.mesh.vertices.Length"));
		Assert.Equal("108", Play.Get("Ring", "MeshFilter.mesh.triangles.Length"));
		Play.Run("frames 160");
		Assert.Equal("8", Play.Get("Ring", "MeshFilter.mesh.vertices.Length"));
		// Test toggles Time.timeScale between 1 and 0; at 0 the ring's _angle doesn't change over
		// 20 frames.
		Play.Run("click Test", "frames 1");
		Assert.Equal(0f, Time.timeScale);
		string angle = Play.Get("Ring", "CircleMesh._angle");
		Play.Run("frames 20");
		Assert.Equal(angle, Play.Get("Ring", "CircleMesh._angle"));
		Play.Run("click Test", "frames 1");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void J08_CoinsStartInTurnFlyGrowAndGoAfterOneAndAHalfSeconds() {
		Play.Scene("game");
		// Two coins from the prefab, both made children of Coins.
		Play.Run("frames 1", "send Coins AddOneCoin 0", "send Coins AddOneCoin 0");
		GameObject[] coins = Array.FindAll(Host.Objects, go => go.name == "Coin(Clone)");
		Assert.Equal(2, coins.Length);
		Assert.Same(Play.Component<Transform>("Coins"), coins[0].transform.parent);
		// The first coin starts near (-0.6, 1, 3.5) with equal small shifts on x and z, the second
		// near (-0.8, 1.2, 3.5).
		Vector3 first = coins[0].transform.localPosition - new Vector3(-0.6f, 1.0f, 3.5f);
		Vector3 second = coins[1].transform.localPosition - new Vector3(-0.8f, 1.2f, 3.5f);
		Assert.InRange(first.x, -0.1f, 0.1f);
		Assert.Equal(first.x, first.z, 5);
		Assert.InRange(second.y, -0.1f, 0.1f);
		Play.Run("frames 10");
		// In those 10 frames (0.2 s) the first coin has moved 10 along z, m_Dir's direction, and
		// grown past 1.3.
		Assert.Equal(13.5f + first.z, coins[0].transform.localPosition.z, 3);
		Assert.True(coins[0].transform.localScale.x > 1.3f);
		Play.Run("frames 70");
		// 80 frames are 1.6 s, past the 1.5 s life, so both clones are gone.
		Assert.Equal(0, Play.Count("Coin(Clone)"));
	}

	[Fact]
	public void J09_FortumoDemoBuysUnpaidAndEscapeQuits() {
		Play.Scene("fortumo");
		string log = Play.Run("frames 1", "click Buy", "frames 2");
		// With no operator support, Buy fails; the output shows both the payment response and the
		// query of it.
		Assert.Contains("Operator support: False", log);
		Assert.Contains("MakePayment response: PaymentResponse[billingStatus:Failed", log);
		Assert.Contains("QueryPaymentResponse response: PaymentResponse[billingStatus:Failed", log);
		Assert.Contains("No subscription", Host.GuiText);
		// Escape makes the demo quit within one frame.
		Play.Run("key Escape", "frames 1");
		Assert.True(Host.Quitting);
	}

	[Fact]
	public void J10_FortumoCallsAnswerUnpaidKeepResponsesAndBroadcast() {
		PaymentRequest request = new PaymentRequest();
		// An empty request prints no fields; set fields appear, and the secret only as
		// secret_is_used.
		Assert.Equal("PaymentRequest[]", request.ToString());
		request.productName = "Turtle Race";
		request.consumable = true;
		request.appSecret = "x";
		Assert.Equal("PaymentRequest[ consumable productName:Turtle Race secret_is_used]", request.ToString());

		// Fortumo's methods are static, so its state outlives a fact; disabling first starts the
		// broadcast from a known state.
		Fortumo.DisablePaymentBroadcast();
		Fortumo.EnablePaymentBroadcast("permission");
		Assert.True(Fortumo.IsPaymentBroadcastEnabled());
		PaymentResponse answer = null;
		// The callback runs before MakePayment returns, so answer is set by the next line.
		Fortumo.MakePayment(request, response => answer = response);
		Assert.StartsWith("PaymentResponse[billingStatus:Failed creditAmount: creditName: messageId:", answer.ToString());
		Assert.Equal("Turtle Race", answer.productName);
		Assert.Same(answer, Fortumo.GetMakePaymentResponse());
		Fortumo.ClearMakePaymentResponse();
		Assert.Null(Fortumo.GetMakePaymentResponse());
		Assert.Equal(MessageStatus.NotSent, Fortumo.GetNonConsumablePaymentStatus("Turtle Race"));

		// A payment made with broadcast on queues its message id once; pulling again gives -1.
		Assert.Equal(answer.messageId, Fortumo.PullBroadcastMessageId());
		Assert.Equal(-1, Fortumo.PullBroadcastMessageId());
		Fortumo.QueryPaymentResponse(answer.messageId);
		Assert.Same(answer, Fortumo.GetQueryPaymentResponse());
		Fortumo.ClearQueryPaymentResponse();
		Assert.Null(Fortumo.GetQueryPaymentResponse());

		Fortumo.DisablePaymentBroadcast();
		// With broadcast off a payment queues nothing, so the pull gives -1.
		Fortumo.MakePayment(request);
		Assert.Equal(-1, Fortumo.PullBroadcastMessageId());
	}

	[Fact]
	public void J11_PlayBackAnimPlaysAtItsSpeed() {
		Play.Scene("game");
		Play.Run("frames 1");
		// After one frame the clip runs at m_PlaySpeed, 0.5.
		Assert.Equal(0.5f, Play.Component<Animation>("PlayBack")["PlayBackAnim"].speed);
	}

	[Fact]
	public void J12_RobotWaveHitsDeathOnceASwingWithinReach() {
		Play.Scene("game");
		DeathLogic death = Play.Component<DeathLogic>("Death");
		// While paused the swing does no harm: life stays 3 over three frames.
		Play.Run("frames 1", "set GameUI GameUIController.m_PauseGame true", "play Robot attack1",
			"set Runner RoleLogic.m_CurrentAnimEvent.m_bKillingWithWave true", "frames 3");
		Assert.Equal(3, death.m_Life);
		// Unpaused, one swing within reach costs one life, from 3 to 2.
		Play.Run("set GameUI GameUIController.m_PauseGame false", "frames 3");
		Assert.Equal(2, death.m_Life);

		// The next swing, with Death 4 from the wave: out of attack 1's reach, inside attack 3's.
		Play.Run("set Runner RoleLogic.m_CurrentAnimEvent.m_bKillingWithWave false", "frames 1",
			"set Wave Transform.localPosition (0, 0, 10)", "set Runner RoleLogic.m_CurrentAnimEvent.m_bKillingWithWave true", "frames 2");
		Assert.Equal(2, death.m_Life);
		// attack3 reaches the same Death, takes its life from 2 to 0 and hides it.
		Play.Run("play Robot attack3", "frames 2");
		Assert.Equal(0, death.m_Life);
		Assert.False(death.renderer.enabled);
	}

	[Fact]
	public void J13_TutorialStepsShowTheirTipsRunInOrderAndReturnToTheStartPanel() {
		Play.Scene("game");
		TutorialManager manager = Play.Component<TutorialManager>("Tutorial");
		TutorialTurn turn = (TutorialTurn)manager.m_Tutorials[0];
		// The top tip is still hidden 195 frames (3.9 s) after StartTutorial and shown by 205 (4.1
		// s).
		Play.Run("frames 1", "send Tutorial StartTutorial", "frames 195");
		Assert.False(turn.m_TeachTipTop.renderer.enabled);
		Play.Run("frames 10");
		Assert.True(turn.m_TeachTipTop.renderer.enabled);
		Assert.True(turn.m_LeftArrow.animation.IsPlaying("LeftArrowInit"));
		// SHOW_TIP_LEFT is converted by Program.Send to the type of ProcessMessage's parameter.
		Play.Run("send Tutorial ProcessMessage SHOW_TIP_LEFT", "frames 150");
		Assert.False(turn.m_LeftArrow.animation.IsPlaying("ShowLeftArrow"));
		Assert.False(turn.m_TeachTipTop.renderer.enabled);
		// HERO_DIE while the left tip shows brings up the try-again tip.
		Play.Run("send Tutorial ProcessMessage SHOW_TIP_LEFT", "send Tutorial ProcessMessage HERO_DIE");
		Assert.True(turn.m_LeftArrow.animation.IsPlaying("ShowLeftArrow"));
		Assert.True(turn.m_TryAgainTip.animation.IsPlaying("TryAgainTip"));

		string log = Play.Run("send TutorialTurn EndTutorial", "send TutorialJump EndTutorial",
			"send TutorialTilt EndTutorial", "send TutorialAttack EndTutorial");
		// Splitting on the clip name counts how often it was printed: four ended steps give four
		// TutorialStepFinish sounds.
		Assert.Equal(4, log.Split("TutorialStepFinish").Length - 1);
		Assert.True(turn.m_NiceJobTip.animation.IsPlaying("NiceJobTip"));
		// With four steps ended, the death step waits in PREPARE and Death is shown again.
		Assert.Equal(TUTORIAL_STATE.PREPARE, manager.m_Tutorials[4].m_pState);
		Assert.True(Play.Component<Renderer>("Death").enabled);

		// Two BeAttack 2 messages end the death step and with it the whole tutorial.
		log = Play.Run("send Death BeAttack 2", "send Death BeAttack 2");
		Assert.Contains("Sound: AllTutorialFinish", log);
		Assert.False(manager.m_Enable);
		Assert.False(Play.Component<Renderer>("Death").enabled);
		Assert.True(manager.m_TutorialMask.renderer.enabled && manager.m_TutorialMask.collider.enabled);
		// The game is still paused 145 frames (2.9 s) into the fly-in and running again by 155
		// (3.1 s), with the mask hidden, the start panel current and the camera back in
		// START_STAY.
		Play.Run("send GameCamera StartAnim_Begin", "frames 145");
		Assert.True(GameUIController.m_pIns.m_PauseGame);
		Play.Run("frames 10");
		Assert.False(GameUIController.m_pIns.m_PauseGame);
		Assert.False(manager.m_TutorialMask.renderer.enabled);
		Assert.Equal("InitPanel", GameUIController.m_pIns.m_PanelManager.CurrentPanel.name);
		Assert.Equal("START_STAY", Play.Get("GameCamera", "CameraFocus.m_State"));
	}

	[Fact]
	public void J14_RoadsComeInTutorialOrderAndPassingAStepsRoadsEndsIt() {
		Play.Scene("game");
		TutorialManager manager = Play.Component<TutorialManager>("Tutorial");
		// At speed 100 the free camera covers 200 in 100 frames, so it crosses many roads quickly.
		Play.Run("frames 1", "set FreeCamera CameraMove.speed 100", "send Tutorial StartTutorial", "frames 100");
		Assert.Equal(TUTORIAL_STATE.PREPARE, manager.m_Tutorials[0].m_pState);
		Assert.Equal(RoadID.RoadID_Tutorial_13, SceneBuilder.m_pIns.m_CurrentRoad.m_ID);
		Play.Run("frames 15");
		Assert.Equal(TUTORIAL_STATE.FINISH, manager.m_Tutorials[0].m_pState);
		Assert.Equal(TUTORIAL_STATE.PREPARE, manager.m_Tutorials[1].m_pState);
		// "RoadID_Tutorial_" is 16 characters, so Substring(16) of a name such as
		// "RoadID_Tutorial_13" gives "13".
		string[] roads = Array.ConvertAll(Array.FindAll(Host.Objects, go => go.name.StartsWith("RoadID")), go => go.name.Substring(16));
		Assert.Equal("01 04 07 10 13 16", string.Join(" ", roads));
	}

	[Fact]
	public void J15_DailyRewardShowsTwoSecondsAfterStartAndKeepsItsItemsThatDay() {
		// Deleting PlayerPrefs first makes this the first login.
		PlayerPrefs.DeleteAll();
		Play.Scene("game");
		Play.Run("frames 95");
		// No reward pictures after 95 frames (1.9 s); they appear by 105 frames (2.1 s).
		Assert.Equal(0, Play.Count("Pic_Gold_01"));
		Play.Run("frames 10");
		DailyLoginPlugin plugin = DailyLoginPlugin.m_pIns;
		Assert.Equal(1, plugin.m_continueLoginNumber);
		Assert.Equal("1", plugin.m_dailyItem[0]);
		Assert.Equal(plugin.m_dailyItem[4], PlayerPrefs.GetString("DailyItem5", ""));
		Assert.Equal(3, plugin.m_dailyItem[4].Length);
		// Nine pictures in all, across the gold and item kinds.
		Assert.Equal(9, Play.Count("Pic_Gold_01") + Play.Count("Pic_Gold_02") + Play.Count("Pic_Gold_03")
			+ Play.Count("Pic_Gold_04") + Play.Count("Pic_Item_01_DoubleCoins") + Play.Count("Pic_Item_02_DoubleSoul")
			+ Play.Count("Pic_Item_03_Dash"));
		// The show output after the first RoadID_Tutorial_01 holds the reward part; reloading on
		// the same day must print it the same.
		string pictures = Play.Run("show").Split("RoadID_Tutorial_01")[1];

		Play.Scene("game");
		Play.Run("frames 105");
		Assert.Equal(pictures, Play.Run("show").Split("RoadID_Tutorial_01")[1]);
	}

	[Fact]
	public void J16_ClaimPaysTodaysItemsOnceAndListsThem() {
		PlayerPrefs.DeleteAll();
		Play.Scene("game");
		// The login count is set to day 3 before claiming.
		Play.Run("frames 105", "set DailyLogin DailyLoginPlugin.m_continueLoginNumber 3", "send DailyLogin ExchangeDailyItem");
		Assert.Equal(300, GameUIController.m_pIns.TotalMoney);
		Assert.Equal("300", Play.Component<UILabel>("MoneyLabel").text);
		Assert.Single(GameUIController.m_pIns.m_ItemNumber, n => n > 0);
		GameObject[] numbers = Array.FindAll(Host.Objects, go => go.name.EndsWith("Number"));
		Assert.Equal(new[] { "300", "1" }, Array.ConvertAll(numbers, go => go.GetComponent<UILabel>().text));
		// The second number label sits 231.11 below the first.
		Assert.Equal(numbers[0].transform.position.y - 231.11f, numbers[1].transform.position.y, 3);
		// A second claim on the same day pays nothing more and adds no label.
		Play.Run("send DailyLogin ExchangeDailyItem");
		Assert.Equal(300, GameUIController.m_pIns.TotalMoney);
		Assert.Equal(1, Play.Count("Pic_Gold_01Number"));
	}

	[Fact]
	public void J17_TestmoveMovesByDirTimesTwentyASecond() {
		Play.Scene("game");
		Play.Run("frames 50");
		// At 20 a second times dir 0.5, x reaches 10 after 50 frames, or 1 s.
		Assert.Equal(10f, Play.Component<Transform>("TestMove").position.x, 3);
	}
}
