/*
 * Exercises game rules through loaded scenes. It covers trophy flags and the counter stored in
 * PlayerPrefs, challenge-mode tile scale and score for each mode, the lane bounds of spawned
 * challenge paths, scroll speed against player positions, and level end and false tiles. Each test
 * sets PlayerPrefs or object positions first, then asserts after scene steps.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
	[Fact]
	public void TrophiesCountOnceLevelsGrantAtFiveTenFifteenTwentyAndElevenMakePlatinum()
	{
		Load("splash");
		TrophyManager trophies = TrophyManager.Instance;
		// CheckLevels gets no level argument, yet trophy t is expected once the loop reaches
		// 5*(t-1): for example, trophy 3 turns on at level 10 and trophy 5 at level 20.
		for (int level = 2; level <= 20; level++)
		{
			trophies.CheckLevels();
			for (int trophy = 2; trophy <= 5; trophy++)
				Assert.Equal(level >= 5 * (trophy - 1) ? 1 : 0, PlayerPrefs.GetInt("trophy" + trophy));
		}
		Assert.Equal(4, PlayerPrefs.GetInt("trophyCounter"));
		// Trophy 2 is already held, so the counter stays at 4, showing a repeat unlock is not
		// counted twice.
		trophies.UnlockAcheivment(2);
		Assert.Equal(4, PlayerPrefs.GetInt("trophyCounter"));
		// Ten trophies are now held, but trophy11 still reads 0 until it is unlocked directly
		// below.
		foreach (int trophy in new[] { 1, 6, 7, 8, 9, 10 })
			trophies.UnlockAcheivment(trophy);
		Assert.Equal(0, PlayerPrefs.GetInt("trophy11"));
		trophies.UnlockAcheivment(11);
		Assert.Equal(1, PlayerPrefs.GetInt("trophy11"));
	}

	[Fact]
	public void ChallengeModeSetsTileSizeAndScoreAndAnUnknownModeScoresNothing()
	{
		// These arrays run in parallel with modes by index. Mode 7 is outside 1 to 3 and expects
		// scale 1 with score "0".
		float[] size = { 2f, 1.5f, 1f, 1f };
		string[] score = { "2", "3", "4", "0" };
		int[] modes = { 1, 2, 3, 7 };
		for (int i = 0; i < modes.Length; i++)
		{
			PlayerPrefs.SetInt("ChallengeMode", modes[i]);
			Play("challenge");
			Assert.All(Object.FindObjectsOfType(typeof(PathChallenge)), p => Assert.Equal(size[i], ((PathChallenge)p).transform.localScale.x));
			Do("wait 2");
			Assert.Equal(score[i], Text("scoreUI"));
		}
	}

	[Fact]
	public void ChallengePathsKeepWithinTheirFourLanes()
	{
		PlayerPrefs.SetInt("ChallengeMode", 1);
		Load("challenge");
		for (int i = 0; i < 200; i++)
			Do("call Controller spawnNew");
		float[] x = Object.FindObjectsOfType(typeof(PathChallenge)).Select(p => ((PathChallenge)p).transform.position.x).ToArray();
		// Every path x must fall in one of two four-unit lanes, [-10,-4] or [0,6].
		Assert.All(x, t => Assert.True(t >= -10 && t <= -4 || t >= 0 && t <= 6, "x " + t));
		// After 200 spawns, -2 splits the two lanes, and each lane's minimum and maximum must
		// reach its exact bound.
		Assert.Equal(new[] { -10f, -4f, 0f, 6f }, new[] { x.Where(t => t < -2).Min(), x.Where(t => t < -2).Max(), x.Where(t => t > -2).Min(), x.Where(t => t > -2).Max() });
	}

	[Fact]
	public void ScrollSpeedFollowsTheLeaderBetweenItsBounds()
	{
		Play("challenge");
		// Each case gives eric z, erica z and the expected scrollSpeed. Both players at -50 gives
		// 1.6, and the ahead player at -40 gives 4, the upper bound.
		float[][] cases = { new[] { -50f, -50f, 1.6f }, new[] { -46f, -49f, 1.6f }, new[] { -49f, -44.5f, 2.5f }, new[] { -40f, -50f, 4f } };
		foreach (float[] c in cases)
		{
			GameObject.Find("eric").transform.position = new Vector3(-6, 1, c[0]);
			GameObject.Find("erica").transform.position = new Vector3(2, 1, c[1]);
			Do("wait 0.02");
			Assert.Equal(c[2], Get<ChallengeController>("Controller").scrollSpeed, 3);
		}
	}

	[Fact]
	public void EndTilesCountWhoStandsOnThemAndAFalsePlatformRisesAway()
	{
		Play("level1");
		LevelController level = Get<LevelController>("levelController");
		// Eric leaves his end tile before erica arrives, so only one player is counted.
		Do("touch eric ericEnd", "leave eric ericEnd", "touch erica ericaEnd");
		Assert.Equal(1, level.playerOnEOL);
		Do("wait 0.02");
		// With one player on an end tile, the level keeps running.
		Assert.Equal(LevelController.State.running, level.state);
		Do("touch erica ericaTile2");
		// The touched tile is at y 20, while the end tile stays at 0.
		Assert.Equal(20f, At("ericaTile2").y);
		Assert.Equal(0f, At("ericaEnd").y);
	}
}
