/*
 * Drives the numbered levels, mostly level1, through GameTest's commands and reads back labels,
 * panel animations, positions and PlayerPrefs. It checks the countdown, steering, dropping and
 * vanishing tiles, orbs, deaths, wins with their stars and saved times, pause and restart, texture
 * scrolling and the timer text. Several tests load mainMenu first because its first load seeds the
 * level PlayerPrefs, such as level1's 40-second one-star time that score1Label shows as 40:00. The
 * private CalcScore is reached by reflection to pin its two output formats.
 */
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void StartPanelThenCountdownThenPadsAndTimer()
	{
		Load("mainMenu");
		Load("level1");
		Assert.Equal(AnimationOrTween.Direction.Reverse, Played("Panel_ui_Start"));
		Assert.False(Shown("Joystick1"));
		Assert.Equal("40:00", Text("score1Label"));
		// The countdown shows 3 at 0.1 s, 2 at 1.1 s and 1 at 1.6 s. At 2.1 s the pads appear and
		// the label is disabled, which is why Play waits 2.1 s.
		Do("call UI NGUI_Start", "wait 0.1");
		Assert.Equal("3", Text("countDown"));
		Do("wait 1");
		Assert.Equal("2", Text("countDown"));
		Do("wait 0.5");
		Assert.Equal("1", Text("countDown"));
		Do("wait 0.5");
		Assert.True(Shown("Joystick1") && Shown("Joystick2"));
		Assert.False(Get<UILabel>("countDown").enabled);
		Do("wait 1.5");
		// The pattern 01:4x or 01:5x, in CalcScore's seconds:hundredths form, means 1.40 to 1.59
		// s, matching the 1.5 s waited since the countdown ended.
		Assert.Matches("^01:[45]\\d$", Text("scoreTime"));
	}

	[Fact]
	public void KeysAndPadsSteerTheirPlayerAndTheCameraFollows()
	{
		Play("level1");
		Vector3 camera = At("Camera");
		Do("key W 0.5");
		// Half a second of W moves eric one unit, about two units per second, while the camera's z
		// gains only 0.5 and erica, who is steered by the arrow keys, stays put.
		Assert.Equal(1f, At("eric").z, 1);
		Assert.Equal(0f, At("erica").z, 3);
		Assert.Equal(camera.z + 0.5f, At("Camera").z, 1);
		Do("key LeftArrow 0.5");
		Assert.Equal(3f, At("erica").x, 1);
		float facing = Get<Transform>("erica").rotation.eulerAngles.y;
		Assert.InRange(facing, 270f, 300f);
		Engine.Press(KeyCode.D);
		Do("wait 0.1");
		Assert.True(Get<Animator>("eric").GetBool("isMoving"));
		Engine.Release(KeyCode.D);
		Do("wait 0.02");
		Assert.False(Get<Animator>("eric").GetBool("isMoving"));
		Vector3 erica = At("erica");
		Do("pad Joystick2 0 -1 0.5");
		Assert.Equal(erica.z - 1f, At("erica").z, 1);
		Assert.Equal(180f, Get<Transform>("erica").rotation.eulerAngles.y, 1);
	}

	[Fact]
	public void TilesDropInTurnTriggerHoldsAndTheFirstTilesFallTakesThePath()
	{
		Play("level1");
		Load("level1");
		new GameObject("startTile", typeof(Renderer), typeof(pathManager)).GetComponent<pathManager>().Type = pathManager.type.StartPoint;
		Do("call UI NGUI_Start", "wait 0.1");
		// 0.1 s after the start, the first tile is partway through its fall from 20 to 0 while the
		// next still waits at 20. By 1.6 s the third tile has landed, yet ericEnd stays up until
		// eric touches ericTile2.
		Assert.InRange(At("ericTile0").y, 0.1f, 19.9f);
		Assert.Equal(20f, At("ericTile1").y);
		Do("wait 1.5");
		Assert.Equal(0f, At("ericTile2").y);
		Assert.Equal(20f, At("ericEnd").y);
		Assert.Equal(0f, At("ericaEnd").y);
		Do("touch eric ericTile2", "wait 0.7");
		Assert.Equal(0f, At("ericEnd").y);
		// Leaving tile 0 hides it on the next frame, and the next tile follows about two seconds
		// later. Leaving a later tile, as erica does, hides nothing.
		Do("leave eric ericTile0", "wait 0.02");
		Assert.False(Get<Renderer>("ericTile0").enabled);
		Assert.True(Get<Renderer>("ericTile1").enabled);
		Do("wait 2.1");
		Assert.False(Get<Renderer>("ericTile1").enabled);
		Assert.True(Get<Renderer>("ericTile2").enabled);
		Do("leave erica ericaTile1", "wait 2.1");
		Assert.True(Get<Renderer>("ericaTile0").enabled && Get<Renderer>("ericaTile1").enabled);
	}

	[Fact]
	public void OrbsAreCollectedTurnTheCameraAndKill()
	{
		Play("level1");
		Do("wait 1");
		Do("touch eric orb(Clone)", "wait 0.02");
		Assert.False(Shown("orb(Clone)"));
		Vector3 camera = At("Camera");
		Do("touch eric cameraOrb(Clone)", "wait 0.02");
		Assert.Equal(180f, Get<Transform>("Camera").rotation.eulerAngles.y, 1);
		Assert.True(At("Camera").z > camera.z + 10);
		float x = At("dangerOrb(Clone)").x;
		Do("wait 0.1");
		Assert.NotEqual(x, At("dangerOrb(Clone)").x);
		Do("touch erica dangerOrb(Clone)");
		Assert.True(Get<playerController>("erica").isDead);
		x = At("Projectile(Clone)").x;
		Do("wait 0.1");
		// -0.4 in x per 0.1 s means the projectile flies toward negative x at four units per
		// second.
		Assert.Equal(x - 0.4f, At("Projectile(Clone)").x, 2);
		Do("touch Projectile(Clone) eric");
		Assert.True(Get<playerController>("eric").isDead);
		Do("wait 0.02");
		Assert.Equal(AnimationOrTween.Direction.Reverse, Played("Panel_ui_GameOver"));
	}

	[Fact]
	public void DeathShowsGameOverCountsAndAdsEveryThirdAndTrophyEightPastFifty()
	{
		// The counter starts at 48 so that the loop's three deaths pass 50. trophy8 must still be
		// 0 before each death and 1 only after the third.
		PlayerPrefs.SetInt("dieCounter", 48);
		Play("level1");
		for (int death = 49; death <= 51; death++)
		{
			Assert.False(Shown("Panel_ui_Ads"));
			Assert.Equal(0, PlayerPrefs.GetInt("trophy8"));
			Do("ground eric off", "wait 0.4");
			Assert.Equal(AnimationOrTween.Direction.Reverse, Played("Panel_ui_GameOver"));
			// 00:3x to 00:5x means each run has timed 0.30 to 0.59 s when the 0.4 s off the ground
			// ends it.
			Assert.Matches("^00:[3-5]\\d$", Text("scoreGameOver"));
			Assert.False(Shown("Joystick1"));
			Do("ground eric on", "call UI NGUI_Restart", "wait 2.1");
		}
		Assert.Equal(50, PlayerPrefs.GetInt("dieCounter"));
		Assert.Equal(1, PlayerPrefs.GetInt("trophy8"));
		Assert.True(Shown("Panel_ui_Ads"));
		Do("call levelController NGUI_closeAD");
		Assert.False(Shown("Panel_ui_Ads"));
	}

	[Fact]
	public void WinSavesTheBestTimeUnlocksTheNextLevelAndCountsIt()
	{
		Load("mainMenu");
		Play("level1");
		Do("wait 0.5", "touch eric ericEnd", "touch erica ericaEnd", "wait 0.02");
		Assert.Equal(AnimationOrTween.Direction.Reverse, Played("Panel_ui_Win"));
		Assert.True(Get<UISprite>("star3").enabled);
		Assert.Matches("^00:[56]\\d$", Text("scoreWin"));
		float best = PlayerPrefs.GetFloat("level1score");
		// A win 0.5 s in is saved as a best time between 0.5 and 0.7 and earns three stars. The
		// slower repeat below leaves both the best time and levelCounter unchanged.
		Assert.InRange(best, 0.5f, 0.7f);
		Assert.Equal(0, PlayerPrefs.GetInt("level2locked"));
		Assert.Equal(2, PlayerPrefs.GetInt("levelCounter"));
		Play("level1");
		Do("wait 1", "touch eric ericEnd", "touch erica ericaEnd", "wait 0.02");
		Assert.Equal(best, PlayerPrefs.GetFloat("level1score"));
		Assert.Equal(2, PlayerPrefs.GetInt("levelCounter"));
	}

	[Fact]
	public void PauseRestartNextLevelAndMenu()
	{
		Play("level1");
		Do("wait 1", "key W 0.5", "touch eric cameraOrb(Clone)", "call UI NGUI_Pause");
		Assert.Equal(AnimationOrTween.Direction.Reverse, Played("Panel_ui_pause"));
		Assert.Equal(Text("scoreTime"), Text("scorePause"));
		Assert.False(Shown("Joystick1"));
		Vector3 eric = At("eric");
		Do("ground eric off", "wait 0.5");
		Assert.Equal(eric, At("eric"));
		Do("ground eric on", "call UI NGUI_Pause");
		Assert.Equal(AnimationOrTween.Direction.Forward, Played("Panel_ui_pause"));
		Assert.True(Shown("Joystick1"));
		Do("call UI NGUI_Restart", "wait 0.1");
		Assert.False(Shown("pause_Btn"));
		// Restart restores eric's position, the camera's position, its 45-degree pitch and its
		// zero yaw, undoing the camera orb's 180-degree turn. It also respawns the orb.
		Assert.Equal(new Vector3(0, 1, 0), At("eric"));
		Assert.Equal(new Vector3(2, 8, -7), At("Camera"));
		Assert.Equal(45f, Get<Transform>("Camera").rotation.eulerAngles.x, 1);
		Assert.Equal(0f, Get<Transform>("Camera").rotation.eulerAngles.y, 1);
		Assert.Equal("3", Text("countDown"));
		Assert.True(Shown("orb(Clone)"));
		Do("call UI NGUI_NextLevel", "wait 0.02");
		Assert.Equal("level2", Application.loadedLevelName);
		Do("call UI NGUI_mainMenu", "wait 0.02");
		Assert.Equal("mainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void TilesStartAtARandomOffsetAndWaterScrolls()
	{
		Load("level1");
		Material first = Get<Renderer>("ericTile0").material, second = Get<Renderer>("ericTile1").material;
		Assert.NotEqual(first.GetTextureOffset("_MainTex").x, second.GetTextureOffset("_MainTex").x);
		Assert.Equal(first.GetTextureOffset("_MainTex").y, first.GetTextureOffset("_Detail").y);
		Material water = Get<Renderer>("water").material;
		float x = water.GetTextureOffset("_MainTex").x;
		Do("wait 0.5");
		Assert.Equal(x + 0.5f, water.GetTextureOffset("_MainTex").x, 3);
	}

	[Fact]
	public void WinStarsFollowThisLevelsStarTimes()
	{
		// Each row holds level3's one-, two- and three-star times. With a win at about 0.5 s, a
		// star is earned for each time above it: row 0 (0.3, 0.2, 0.1) gives none, and row 3 (1,
		// 0.8, 0.6) gives all three. Only a starless win shows noWin and leaves level4 locked.
		float[][] bands = { new[] { 0.3f, 0.2f, 0.1f }, new[] { 1f, 0.4f, 0.2f }, new[] { 1f, 0.6f, 0.2f }, new[] { 1f, 0.8f, 0.6f } };
		for (int stars = 0; stars <= 3; stars++)
		{
			PlayerPrefs.SetFloat("level3oneStar", bands[stars][0]);
			PlayerPrefs.SetFloat("level3twoStar", bands[stars][1]);
			PlayerPrefs.SetFloat("level3threeStar", bands[stars][2]);
			PlayerPrefs.SetInt("level4locked", 1);
			Play("level3");
			Do("wait 0.5", "touch eric ericEnd", "touch erica ericaEnd", "wait 0.02");
			Assert.Equal(stars, new[] { "star1", "star2", "star3" }.Count(s => Get<UISprite>(s).enabled));
			Assert.Equal(stars == 0, Get<UILabel>("noWin").enabled);
			Assert.Equal(stars == 0 ? 1 : 0, PlayerPrefs.GetInt("level4locked"));
		}
	}

	[Fact]
	public void TimerShowsWholeSecondsAndHundredths()
	{
		Load("level1");
		MethodInfo calcScore = typeof(LevelController).GetMethod("CalcScore", BindingFlags.NonPublic | BindingFlags.Instance);
		LevelController level = Get<LevelController>("levelController");
		// Under a minute the text is two-digit seconds and hundredths, so 9.5 gives 09:50. At
		// 75.25 s it switches to minutes, seconds and hundredths, giving 1:15.25.
		Assert.Equal("1:15.25", calcScore.Invoke(level, new object[] { 75.25f }));
		Assert.Equal("09:50", calcScore.Invoke(level, new object[] { 9.5f }));
		Assert.Equal("12:75", calcScore.Invoke(level, new object[] { 12.75f }));
		Assert.Equal("13:00", calcScore.Invoke(level, new object[] { 13f }));
	}
}
